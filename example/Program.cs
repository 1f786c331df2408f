using System;

namespace SuperNotepad
{
    /// <summary>
    /// Loads the preferences, saves a new title when one is given, and prints every setting.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            ConfigMsg config = ConfigMsg.getConfigMsg();
            if (args.Length > 0)
            {
                config.titleText = args[0];
                ConfigMsg.MakeConfigFile(config);
                config = ConfigMsg.getConfigMsg();
            }
            foreach (var property in typeof(ConfigMsg).GetProperties())
            {
                Console.WriteLine(property.Name + "=" + property.GetValue(config));
            }
        }
    }
}
