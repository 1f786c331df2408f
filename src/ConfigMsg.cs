/*
 * Saves the program's settings as XML in config.xml under SuperNotepad.thisPath and loads them
 * back into a ConfigMsg object. getMoren supplies the default values. MakeConfigFile writes one
 * child element per setting under a Config root, using those defaults when it is given null.
 * getConfigMsg first creates the file from the defaults if it is missing, then always parses the
 * file from disk. The XML comments that MakeConfigFile writes describe the int switches as 0 for
 * yes and 1 for no. The element names written and read must match exactly, because reading finds
 * each setting by name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SuperNotepad
{
    /// <summary>
    /// A plain holder for settings whose properties only wrap backing fields without validation, so
    /// an int other than 0 or 1 is stored and written out unchanged.
    /// </summary>
    class ConfigMsg
    {
        #region 属性
        /// <summary>
        /// 一个静态的字符串，它是配置文件的路径
        /// </summary>
        public static string XmlPath = SuperNotepad.thisPath + @"\config.xml";//配置文件路径
        //0:表示"是",1:表示"否"
        #region 是否开启自启
        private int _startWithSys;
        /// <summary>
        /// 表示是否开机自启(0:是,1:否)
        /// </summary>
        public int startWithSys
        {
            get { return _startWithSys; }
            set { _startWithSys = value; }
        }
        #endregion
        #region 启动为左下角
        private int _startMin;
        /// <summary>
        /// 表示第一次启动是否最小化(0:是,1:否)
        /// </summary>
        public int startMin
        {
            get { return _startMin; }
            set { _startMin = value; }
        }
        #endregion
        #region 托盘
        private int _notifyIco;
        /// <summary>
        /// 表示是否显示托盘图标
        /// </summary>
        public int notifyIco
        {
            get { return _notifyIco; }
            set { _notifyIco = value; }
        }
        #endregion
        #region 显示最小化按钮
        private int _showMinimizeBox;
        /// <summary>
        /// 表示是否显示最小化按钮
        /// </summary>
        public int showMinimizeBox
        {
            get { return _showMinimizeBox; }
            set { _showMinimizeBox = value; }
        }
        #endregion
        #region 退出提示
        private int _exitOrHideMsg;
        /// <summary>
        /// 表示是否需要退出提示
        /// </summary>
        public int exitOrHideMsg
        {
            get { return _exitOrHideMsg; }
            set { _exitOrHideMsg = value; }
        }
        #endregion
        #region 退出时是否隐藏到托盘图标
        private int _exitOrHide;
        /// <summary>
        /// 退出的时候是否直接退出
        /// </summary>
        public int exitOrHide
        {
            get { return _exitOrHide; }
            set { _exitOrHide = value; }
        }
        #endregion
        #region 是否显示到最前端
        private int _topMost;
        /// <summary>
        /// 是否总在最前端
        /// </summary>
        public int topMost
        {
            get { return _topMost; }
            set { _topMost = value; }
        }
        #endregion
        #region Alt+s保存
        private int _save;
        /// <summary>
        /// 表示Alt+s保存
        /// </summary>
        public int save
        {
            get { return _save; }
            set { _save = value; }
        }
        #endregion
        #region 保存后最小化
        private int _saveThenMin;
        /// <summary>
        /// 保存后最小化到左下角
        /// </summary>
        public int saveThenMin
        {
            get { return _saveThenMin; }
            set { _saveThenMin = value; }
        }
        #endregion
        #region 启用搜索
        private int _select;
        /// <summary>
        /// 是否启用搜索(0:是,1:否)
        /// </summary>
        public int select
        {
            get { return _select; }
            set { _select = value; }
        }
        #endregion
        #region 是否允许使用Tab
        private int _useTab;
        /// <summary>
        /// 是否允许使用Tab
        /// </summary>
        public int useTab
        {
            get { return _useTab; }
            set { _useTab = value; }
        }
        #endregion


        /// <summary>
        /// getMoren sets this to 0, which the XML comment for TitleType describes as the time
        /// option.
        /// </summary>
        private int _titleType;
        /// <summary>
        /// 标题默认类型(0,时间;1,指定文字)
        /// </summary>
        public int titleType
        {
            get { return _titleType; }
            set { _titleType = value; }
        }

        private string _titleText;
        /// <summary>
        /// 指定文字默认值
        /// </summary>
        public string titleText
        {
            get { return _titleText; }
            set { _titleText = value; }
        }

        /// <summary>
        /// A double, so that fractional values can be kept; getMoren sets it to 1.
        /// </summary>
        private double _opacity;
        /// <summary>
        /// 窗体的透明度
        /// </summary>
        public double opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        /// <summary>
        /// Kept as text rather than a color value; the default is the name "Lavender", and nothing
        /// in this class checks that the name is valid.
        /// </summary>
        private string _bgcolor;
        /// <summary>
        /// 窗体背景颜色
        /// </summary>
        public string bgcolor
        {
            get { return _bgcolor; }
            set { _bgcolor = value; }
        }

        /// <summary>
        /// Stored and read back as raw text; getMoren sets it to the single letter "z".
        /// </summary>
        private string _show;
        /// <summary>
        /// 显示化程序用到的显示热键
        /// </summary>
        public string show
        {
            get { return _show; }
            set { _show = value; }
        }
        

        /// <summary>
        /// getMoren fills this from SuperNotepad.thisPath at the time it is called, which is the
        /// same folder that holds config.xml.
        /// </summary>
        private string _savePath;
        /// <summary>
        /// 保存路径
        /// </summary>
        public string savePath
        {
            get { return _savePath; }
            set { _savePath = value; }
        }
        #endregion

        #region 设置默认参数
        /// <summary>
        /// Returns a new object on each call, so a caller can change the result without affecting
        /// later defaults. For example, startWithSys = 1 and notifyIco = 0 read as "do not start
        /// with the system" and "show the tray icon".
        /// </summary>
        public static ConfigMsg getMoren()
        {
            return new ConfigMsg
   
            {

                startWithSys = 1,
                startMin = 1,
                notifyIco = 0,
                showMinimizeBox = 1,
                exitOrHideMsg = 0,
                exitOrHide = 0,
                topMost = 1,
                save = 0,
                saveThenMin = 1,
                titleType = 0,
                select = 0,
                useTab = 1,
                titleText = "My SuperNotepad",
                opacity = 1,
                bgcolor = "Lavender",
                show = "z",
                savePath = SuperNotepad.thisPath
            };

        }
        #endregion

        /// <summary>
        /// 创建一个xml的配置文件
        /// </summary>
        /// <param name="config"></param>
        public static void MakeConfigFile(ConfigMsg config)
        {
            // A null argument writes the defaults; getConfigMsg relies on this to create a missing
            // file.
            if (config == null)
                config = getMoren();

            // Each setting is followed by an XComment describing it. saveThenMin is written under
            // the name "SaveMsg", and getConfigMsg reads that same name. The write order here
            // differs from the read order, which does not matter because reading looks each
            // element up by name.
            XDocument xDoc = new XDocument(
                new XElement("Config",
                    new XComment(@"
	此文件为系统配置文件,请不要随意更改此配置文件,否则将引发系统故障.
	如果您已经进行了更改且无法恢复,请删除此文件,系统会加载默认配置.
"),
                    new XElement("StartWithSys", config.startWithSys),
                    new XComment("随系统启动0:是,1:否"),
                    new XElement("StartMin", config.startMin),
                    new XComment("第一次启动最小化0:是,1:否"),
                    new XElement("NotifyIco", config.notifyIco),
                    new XComment("是否显示托盘图标0:是,1:否"),
                    new XElement("ShowMinimizeBox", config.showMinimizeBox),
                    new XComment("是否显示最小化按钮0:是,1:否"),
                    new XElement("ExitOrHideMsg", config.exitOrHideMsg),
                    new XComment("退出提示0:是,1:否"),
                    new XElement("ExitOrHide", config.exitOrHide),
                    new XComment("退出时是否隐藏到托盘图标0:是,1:否"),
                    new XElement("TopMost", config.topMost),
                    new XComment("是否显示到最前端0:是,1:否"),
                    new XElement("Save", config.save),
                    new XComment("Alt+s保存0:是,1:否"),
                    new XElement("SaveMsg", config.saveThenMin),
                    new XComment("保存后最小化0:是,1:否"),
                    new XElement("UseTab", config.useTab),
                    new XComment("允许使用Tab0:是,1:否"),
                    new XElement("TitleType", config.titleType),
                    new XComment("标题默认类型(0,时间;1,指定文字)"),
                    new XElement("Select", config.select),
                    new XComment("启用搜索0:是,1:否"),
                    new XElement("TitleText", config.titleText),
                    new XComment("指定文字默认值"),
                    new XElement("Opacity", config.opacity),
                    new XComment("窗体的透明度"),
                    new XElement("Color", config.bgcolor),
                    new XComment("窗体的背景颜色"),
                    new XElement("Show", config.show),
                    new XComment("呼出热键,默认alt+r"),
                    new XElement("SavePath", config.savePath),
                    new XComment("保存路径,默认为主程序路径")
                )
            );
            // Overwrites any existing file at XmlPath; I/O errors are not caught here and pass to
            // the caller.
            xDoc.Save(XmlPath);
        }

        /// <summary>
        /// 读取配置文件,不存在则创建,读取成功则返回ConfigMsg配置项
        /// </summary>
        /// <returns></returns>
        public static ConfigMsg getConfigMsg()
        {
            // When the file is missing, the defaults are written first, and then the read below
            // runs as usual, so both cases are parsed from disk.
            if (!File.Exists(XmlPath))
            {
                MakeConfigFile(null);
            }
            ConfigMsg c = new ConfigMsg();
            // Malformed XML makes Load throw, and the exception is not caught. The header comment
            // written into the file names deleting it as the way to recover, because the check
            // above then recreates it.
            XDocument doc = XDocument.Load(XmlPath);
            // Single with a predicate throws InvalidOperationException when the root element is
            // not named Config.
            XElement config = doc.Elements().Single(a => a.Name == "Config");
            // Each lookup needs exactly one child with the given name, so a missing or duplicated
            // element throws. Convert.ToInt32 throws FormatException on text that is not an
            // integer, such as "yes" or an empty element.
            c.startWithSys = Convert.ToInt32(config.Elements().Single(a => a.Name == "StartWithSys").Value);
            c.startMin = Convert.ToInt32(config.Elements().Single(a => a.Name == "StartMin").Value);
            c.notifyIco = Convert.ToInt32(config.Elements().Single(a => a.Name == "NotifyIco").Value);
            c.showMinimizeBox = Convert.ToInt32(config.Elements().Single(a => a.Name == "ShowMinimizeBox").Value);
            c.exitOrHideMsg = Convert.ToInt32(config.Elements().Single(a => a.Name == "ExitOrHideMsg").Value);
            c.exitOrHide = Convert.ToInt32(config.Elements().Single(a => a.Name == "ExitOrHide").Value);
            c.topMost = Convert.ToInt32(config.Elements().Single(a => a.Name == "TopMost").Value);
            c.save = Convert.ToInt32(config.Elements().Single(a => a.Name == "Save").Value);
            // The stored name "SaveMsg" maps to saveThenMin, which matches the write in
            // MakeConfigFile.
            c.saveThenMin = Convert.ToInt32(config.Elements().Single(a => a.Name == "SaveMsg").Value);
            c.select = Convert.ToInt32(config.Elements().Single(a => a.Name == "Select").Value);
            c.useTab = Convert.ToInt32(config.Elements().Single(a => a.Name == "UseTab").Value);
            c.titleType = Convert.ToInt32(config.Elements().Single(a => a.Name == "TitleType").Value);
            // Text settings are taken as they are; an empty element gives an empty string, not
            // null.
            c.titleText = config.Elements().Single(a => a.Name == "TitleText").Value;
            // XElement writes a double in the culture-invariant XML form, for example 0.8. Parsing
            // with InvariantCulture reads it back as 0.8 even under a locale that uses a comma as
            // the decimal separator.
            c.opacity = Convert.ToDouble(config.Elements().Single(a => a.Name == "Opacity").Value, CultureInfo.InvariantCulture);
            c.bgcolor = config.Elements().Single(a => a.Name == "Color").Value;
            c.show = config.Elements().Single(a => a.Name == "Show").Value;
            c.savePath = config.Elements().Single(a => a.Name == "SavePath").Value;
            // Each field has been set from the file; no defaults are mixed in for values that are
            // out of range.
            return c;
        }
    }
}
