using System.Windows.Forms;

namespace SuperNotepad
{
    /// <summary>
    /// The part of the notepad program that ConfigMsg reads: where the program lives.
    /// </summary>
    class SuperNotepad
    {
        /// <summary>
        /// The program folder, which holds config.xml and is the default save path.
        /// </summary>
        public static string thisPath = Application.StartupPath;
    }
}
