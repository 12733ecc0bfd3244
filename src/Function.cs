/*
 * Holds static lookup tables and factory defaults for configuring a mouse: button-function codes
 * with display names, lighting byte presets and colours, and DPI-to-slider mappings. Each Get…
 * method fills one static collection declared at the end of the class using Add, so it must run
 * once before that collection is read. The dictionary fillers throw ArgumentException if called a
 * second time because their keys already exist, while the list filler would append a second copy.
 * Most display names are read from Cmd.MyXml.liCurrentLan when the filler runs, so the language
 * table must be loaded first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;



namespace G90EVO
{
    /// <summary>
    /// Static container only: the methods fill or return data and share state solely through the
    /// public static fields below.
    /// </summary>
    public class FunctionClass
    {
        /// <summary>
        /// Appends seven entries to OriginalKeyCodeList in a fixed order; the existing comment at
        /// the field says the list is written out in sequence, so reordering these lines changes
        /// which entry goes where.
        /// </summary>
        public static void GetOriginalKeyCodeList()
        {
            // These five entries repeat keys 0–4 of FunctionNameListMouse exactly (same codes,
            // same language indices 8–12), including the f0, f1, f2, f4, f3 byte order.
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x01, 0x00, 0xf0, 0x00 }, Name = Cmd.MyXml.liCurrentLan[8] });
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x01, 0x00, 0xf1, 0x00 }, Name = Cmd.MyXml.liCurrentLan[9] });
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x01, 0x00, 0xf2, 0x00 }, Name = Cmd.MyXml.liCurrentLan[10] });
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x01, 0x00, 0xf4, 0x00 }, Name = Cmd.MyXml.liCurrentLan[11] });
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x01, 0x00, 0xf3, 0x00 }, Name = Cmd.MyXml.liCurrentLan[12] });
            // The two DPI entries use literal names rather than language-table lookups, so they
            // read the same in every language; they match keys 8 and 9 of the mouse dictionary.
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x07, 0x00, 0x01, 0x00 }, Name = "DPI+" });
            OriginalKeyCodeList.Add(new Function { code = new byte[] { 0x07, 0x00, 0x02, 0x00 }, Name = "DPI-" });
        }

        //鼠标按键列表
        public static void GetFunctionNameListMouse()
        {
            // Each code is a four-byte array (marked for writing in the Function struct); the key
            // is only the entry's position and is not part of the written data.
            FunctionNameListMouse.Add(0, new Function { code = new byte[] { 0x01, 0x00, 0xf0, 0x00 }, Name = Cmd.MyXml.liCurrentLan[8] });//左键
            FunctionNameListMouse.Add(1, new Function { code = new byte[] { 0x01, 0x00, 0xf1, 0x00 }, Name = Cmd.MyXml.liCurrentLan[9] });//右键
            FunctionNameListMouse.Add(2, new Function { code = new byte[] { 0x01, 0x00, 0xf2, 0x00 }, Name = Cmd.MyXml.liCurrentLan[10] });//中键
            FunctionNameListMouse.Add(3, new Function { code = new byte[] { 0x01, 0x00, 0xf4, 0x00 }, Name = Cmd.MyXml.liCurrentLan[11] });//双击
            FunctionNameListMouse.Add(4, new Function { code = new byte[] { 0x01, 0x00, 0xf3, 0x00 }, Name = Cmd.MyXml.liCurrentLan[12] });//滚动
            FunctionNameListMouse.Add(5, new Function { code = new byte[] { 0x04, 0x00, 0x01, 0x00 }, Name = Cmd.MyXml.liCurrentLan[17] });//上滚
            FunctionNameListMouse.Add(6, new Function { code = new byte[] { 0x04, 0x00, 0x02, 0x00 }, Name = Cmd.MyXml.liCurrentLan[18] });//下滚
            FunctionNameListMouse.Add(7, new Function { code = new byte[] { 0x0a, 0xf0, 0x19, 0x05 }, Name = Cmd.MyXml.liCurrentLan[19] });//水平滚动
            FunctionNameListMouse.Add(8, new Function { code = new byte[] { 0x07, 0x00, 0x01, 0x00 }, Name = "DPI+" });
            FunctionNameListMouse.Add(9, new Function { code = new byte[] { 0x07, 0x00, 0x02, 0x00 }, Name = "DPI-" });
            FunctionNameListMouse.Add(10, new Function { code = new byte[] { 0x07, 0x00, 0x03, 0x00 }, Name = Cmd.MyXml.liCurrentLan[13] });//循环DPI
            // The trailing comma inside this array initializer is legal C# and adds no fifth byte;
            // the array still has four elements.
            FunctionNameListMouse.Add(11, new Function { code = new byte[] { 0x00, 0xe2, 0x09, 0x3d, }, Name = Cmd.MyXml.liCurrentLan[172] });  //媒体播放器
            FunctionNameListMouse.Add(12, new Function { code = new byte[] { 0x00, 0xe2, 0x2c, 0x1b }, Name = Cmd.MyXml.liCurrentLan[29] });  //播放/暂停 
            FunctionNameListMouse.Add(13, new Function { code = new byte[] { 0x00, 0xe2, 0x2c, 0x11 }, Name = Cmd.MyXml.liCurrentLan[30] });//下一曲
            FunctionNameListMouse.Add(14, new Function { code = new byte[] { 0x00, 0xe3, 0x07, 0x00 }, Name = Cmd.MyXml.liCurrentLan[173] });//停止
            FunctionNameListMouse.Add(15, new Function { code = new byte[] { 0x00, 0xe0, 0x2b, 0x00 }, Name = Cmd.MyXml.liCurrentLan[174] });//静音
            FunctionNameListMouse.Add(16, new Function { code = new byte[] { 0x00, 0xe0, 0xe1, 0x2b, }, Name = Cmd.MyXml.liCurrentLan[175] });//音量加大
            FunctionNameListMouse.Add(17, new Function { code = new byte[] { 0x05, 0xe0, 0x01, 0x00 }, Name = Cmd.MyXml.liCurrentLan[26] });//音量减小
            FunctionNameListMouse.Add(18, new Function { code = new byte[] { 0x05, 0xe0, 0x02, 0x00 }, Name = Cmd.MyXml.liCurrentLan[27] });//邮件
            FunctionNameListMouse.Add(19, new Function { code = new byte[] { 0x00, 0xe0, 0x27, 0x00 }, Name = Cmd.MyXml.liCurrentLan[28] });//计算器
            FunctionNameListMouse.Add(20, new Function { code = new byte[] { 0x00, 0xe0, 0x06, 0x00 }, Name = Cmd.MyXml.liCurrentLan[22] });//我的电脑
            FunctionNameListMouse.Add(21, new Function { code = new byte[] { 0x00, 0xe0, 0x1b, 0x00 }, Name = Cmd.MyXml.liCurrentLan[21] });//主页
            FunctionNameListMouse.Add(22, new Function { code = new byte[] { 0x00, 0xe0, 0x19, 0x00 }, Name = Cmd.MyXml.liCurrentLan[23] });//复制
            FunctionNameListMouse.Add(23, new Function { code = new byte[] { 0x00, 0xe0, 0x1d, 0x00 }, Name = Cmd.MyXml.liCurrentLan[24] });//粘贴
            FunctionNameListMouse.Add(24, new Function { code = new byte[] { 0x03, 0x00, 0xb6, 0x00 }, Name = Cmd.MyXml.liCurrentLan[41] });//剪切
            FunctionNameListMouse.Add(25, new Function { code = new byte[] { 0x03, 0x00, 0xb5, 0x00 }, Name = Cmd.MyXml.liCurrentLan[42] });//删除
            FunctionNameListMouse.Add(26, new Function { code = new byte[] { 0x03, 0x00, 0xcd, 0x00 }, Name = Cmd.MyXml.liCurrentLan[39] });//重做
            FunctionNameListMouse.Add(27, new Function { code = new byte[] { 0x03, 0x00, 0xb7, 0x00 }, Name = Cmd.MyXml.liCurrentLan[40] });//撤销
            FunctionNameListMouse.Add(28, new Function { code = new byte[] { 0x03, 0x00, 0xe2, 0x00 }, Name = Cmd.MyXml.liCurrentLan[45] });//放大
            FunctionNameListMouse.Add(29, new Function { code = new byte[] { 0x03, 0x00, 0xe9, 0x00 }, Name = Cmd.MyXml.liCurrentLan[43] });//缩小
            FunctionNameListMouse.Add(30, new Function { code = new byte[] { 0x03, 0x00, 0xea, 0x00 }, Name = Cmd.MyXml.liCurrentLan[44] });//默认缩放
            FunctionNameListMouse.Add(31, new Function { code = new byte[] { 0x03, 0x00, 0x83, 0x01 }, Name = Cmd.MyXml.liCurrentLan[46] });//退出
            FunctionNameListMouse.Add(32, new Function { code = new byte[] { 0x03, 0x00, 0x92, 0x01 }, Name = Cmd.MyXml.liCurrentLan[33] });//最大化窗口
            FunctionNameListMouse.Add(33, new Function { code = new byte[] { 0x03, 0x00, 0x94, 0x01 }, Name = Cmd.MyXml.liCurrentLan[32] });//最小化窗口
            FunctionNameListMouse.Add(34, new Function { code = new byte[] { 0x00, 0xe3, 0x0f, 0x00 }, Name = Cmd.MyXml.liCurrentLan[36] });//开始
            FunctionNameListMouse.Add(35, new Function { code = new byte[] { 0x00, 0xe3, 0x04, 0x00 }, Name = Cmd.MyXml.liCurrentLan[37] });//运行程序
            FunctionNameListMouse.Add(36, new Function { code = new byte[] { 0x00, 0xe3, 0x0e, 0x00 }, Name = Cmd.MyXml.liCurrentLan[34] });//锁定屏幕
            // This name is a literal string, unlike most neighbouring entries, so it is not
            // translated when the language table changes.
            FunctionNameListMouse.Add(37, new Function { code = new byte[] { 0x00, 0xe3, 0x06, 0x00 }, Name = "Share Charm" }); //添加虚拟桌面
            FunctionNameListMouse.Add(38, new Function { code = new byte[] { 0x00, 0xe0, 0x1c, 0x00 }, Name = Cmd.MyXml.liCurrentLan[25] });//关闭虚拟桌面
            FunctionNameListMouse.Add(39, new Function { code = new byte[] { 0x00, 0xe3, 0x00, 0x00 }, Name = Cmd.MyXml.liCurrentLan[35] });//开启操作中心
            FunctionNameListMouse.Add(40, new Function { code = new byte[] { 0x03, 0x00, 0x8a, 0x01 }, Name = Cmd.MyXml.liCurrentLan[176] });//连接
            // The language indices run in a separate order from the keys (here key 41 uses index
            // 177), so adding an entry means choosing both a free key and the matching text index.
            FunctionNameListMouse.Add(41, new Function { code = new byte[] { 0x09, 0x00, 0x01, 0x00 }, Name = Cmd.MyXml.liCurrentLan[177] });//Share Charm
            FunctionNameListMouse.Add(42, new Function { code = new byte[] { 0x0a, 0x00, 0x09, 0x00 }, Name = Cmd.MyXml.liCurrentLan[178] });//网络浏览器
            FunctionNameListMouse.Add(43, new Function { code = new byte[] { 0x0c, 0x00, 0xfb, 0x00 }, Name = Cmd.MyXml.liCurrentLan[179] });//用户文件夹
            FunctionNameListMouse.Add(44, new Function { code = new byte[] { 0x00, 0xe3, 0x15, 0x00 }, Name = Cmd.MyXml.liCurrentLan[180] });//IE前进键
            FunctionNameListMouse.Add(45, new Function { code = new byte[] { 0x00, 0x00, 0x4c, 0x00 }, Name = Cmd.MyXml.liCurrentLan[86] });//新窗口
            FunctionNameListMouse.Add(46, new Function { code = new byte[] { 0x00, 0xe0, 0x04, 0x00 }, Name = Cmd.MyXml.liCurrentLan[181] });//IE后退键
            FunctionNameListMouse.Add(47, new Function { code = new byte[] { 0x00, 0xe0, 0x11, 0x00 }, Name = Cmd.MyXml.liCurrentLan[182] });//IE收藏夹
            FunctionNameListMouse.Add(48, new Function { code = new byte[] { 0x00, 0xe0, 0x13, 0x00 }, Name = Cmd.MyXml.liCurrentLan[183] });//IE停止
            FunctionNameListMouse.Add(49, new Function { code = new byte[] { 0x00, 0xe0, 0x16, 0x00 }, Name = Cmd.MyXml.liCurrentLan[109] });//IE刷新
            FunctionNameListMouse.Add(50, new Function { code = new byte[] { 0x04, 0x00, 0x03, 0x00 }, Name = Cmd.MyXml.liCurrentLan[184] });//IE搜索
            FunctionNameListMouse.Add(51, new Function { code = new byte[] { 0x04, 0x00, 0x04, 0x00 }, Name = Cmd.MyXml.liCurrentLan[185] });//IE首页
            FunctionNameListMouse.Add(52, new Function { code = new byte[] { 0x0b, 0x00, 0xf0, 0x00 }, Name = Cmd.MyXml.liCurrentLan[186] });//垂直底滚动
            FunctionNameListMouse.Add(53, new Function { code = new byte[] { 0x0a, 0xf0, 0x19, 0x07 }, Name = Cmd.MyXml.liCurrentLan[187] });//向左变焦
            FunctionNameListMouse.Add(54, new Function { code = new byte[] { 0x0a, 0xf0, 0x19, 0x0b }, Name = Cmd.MyXml.liCurrentLan[188] });//向右变焦
            FunctionNameListMouse.Add(55, new Function { code = new byte[] { 0x03, 0x00, 0x23, 0x02 }, Name = Cmd.MyXml.liCurrentLan[189] });//AERO-3D翻转
            FunctionNameListMouse.Add(56, new Function { code = new byte[] { 0x00, 0x00, 0x00, 0x00 }, Name = Cmd.MyXml.liCurrentLan[190] });//禁用   
        }
        //键盘按键列表
        public static void GetFunctionNameList()
        {
            FunctionNameList.Add(0, "左键");//左键
            FunctionNameList.Add(1, "右键");//右键
            FunctionNameList.Add(2, "中键");//中键
            FunctionNameList.Add(3, "双击");//双击
            FunctionNameList.Add(4, "上滚");//上滚
            FunctionNameList.Add(5, "下滚");//下滚
            FunctionNameList.Add(6, "后退");//后退
            FunctionNameList.Add(7, "前进");//前进
            FunctionNameList.Add(8, "媒体播放器");
            // The stored text ends with a trailing space, which becomes part of the string anyone
            // compares against.
            FunctionNameList.Add(9, "播放/暂停 ");
            FunctionNameList.Add(10, "下一曲");//下一曲
            FunctionNameList.Add(11, "上一曲");//上一曲
            FunctionNameList.Add(12, "停止");//停止
            FunctionNameList.Add(13, "静音");//静音
            FunctionNameList.Add(14, "音量加大");//音量加大
            FunctionNameList.Add(15, "音量减小");//音量减小
            FunctionNameList.Add(16, "邮件");//邮件
            FunctionNameList.Add(17, "计算器");//计算器
            FunctionNameList.Add(18, "我的电脑");//我的电脑
            FunctionNameList.Add(19, "主页");//主页
            FunctionNameList.Add(20, "复制");//复制
            FunctionNameList.Add(21, "粘贴");//粘贴
            FunctionNameList.Add(22, "剪切");//剪切
            FunctionNameList.Add(23, "删除");//删除
            FunctionNameList.Add(24, "重做");//重做
            FunctionNameList.Add(25, "撤销");//撤销
            FunctionNameList.Add(26, "放大");//放大
            FunctionNameList.Add(27, "缩小");//缩小
            FunctionNameList.Add(28, "默认缩放");//默认缩放
            FunctionNameList.Add(29, "退出");//退出
            FunctionNameList.Add(30, "最大化窗口");//最大化窗口
            FunctionNameList.Add(31, "最小化窗口");//最小化窗口
            FunctionNameList.Add(32, "开始");//开始
            FunctionNameList.Add(33, "运行程序");//运行程序
            FunctionNameList.Add(34, "锁定屏幕");//锁定屏幕
            FunctionNameList.Add(35, "添加虚拟桌面");//添加虚拟桌面
            FunctionNameList.Add(36, "关闭虚拟桌面");//关闭虚拟桌面
            FunctionNameList.Add(37, "开启操作中心");//开启操作中心
            FunctionNameList.Add(38, "连接");//连接
            FunctionNameList.Add(39, "Share Charm");
            FunctionNameList.Add(40, "网络浏览器");//网络浏览器
            FunctionNameList.Add(41, "用户文件夹");//用户文件夹
            FunctionNameList.Add(42, "新窗口");// 新窗口
            FunctionNameList.Add(43, "IE前进键");//IE前进键
            FunctionNameList.Add(44, "IE后退键");//IE后退键
        }

        /// <summary>
        /// 默认7键的灯效
        /// </summary>
        /// <returns></returns>
        public static byte[] GetDefault7Color()
        {
            return new byte[33] { 0x00, 0x3F, 0x3F, 0x3F, 0x00, 0x3F, 0x00, 0x00, 0x00, 0x00, 0x3F, 0x00, 0x00, 0x00, 0x00, 0x3F, 0x00, 0x3F, 0x00, 0x3F, 0x00, 0x3F, 0x3F, 0x00, 0x00, 0x00, 0x3F, 0x3F, 0x00, 0x00, 0x00, 0x00, 0x00 };
        }

        /// <summary>
        /// 7键灯效的默认颜色列表
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<Color> GetCheckBoxDefaultColor()
        {
            return new ObservableCollection<Color>() { Colors.Cyan, Colors.Purple, Colors.Blue, Colors.Green, Colors.Red, Colors.White, Colors.Purple };
        }

        /// <summary>
        /// 返回默认的单色灯效值
        /// </summary>
        /// <returns></returns>
        public static byte[] GetDefaultLightByte()
        {
            return new byte[33] { 0x00, 0x01, 0x01, 0x01, 0x00, 0x00, 0x3f, 0x3f, 0x1f, 0x00, 0x3f, 0x00, 0x00, 0x3f, 0x00, 0x3f, 0x00, 0x3f, 0x00, 0x00, 0x3F, 0x3F, 0x3F, 0x1F, 0x00, 0x3F, 0x05, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        }

        /// <summary>
        /// Maps a raw DPI value (key) to a slider position (value); filled by
        /// GetMG635UADpiDictionary and used in the opposite direction from MG635UAChangeDpiData.
        /// </summary>
        public static Dictionary<int, int> MG635UADPIDictionary = new Dictionary<int, int>();

        /// <summary>
        /// MG635UA的DPI与bar轴值的映射
        /// </summary>
        public static void GetMG635UADpiDictionary()
        {
            // Example: a device value of 4 gives slider position 0, and 27 gives position 10.
            MG635UADPIDictionary.Add(4, 0);
            MG635UADPIDictionary.Add(6, 1);
            MG635UADPIDictionary.Add(9, 2);
            MG635UADPIDictionary.Add(11, 3);
            MG635UADPIDictionary.Add(13, 4);
            MG635UADPIDictionary.Add(15, 5);
            MG635UADPIDictionary.Add(18, 6);
            MG635UADPIDictionary.Add(20, 7);
            MG635UADPIDictionary.Add(22, 8);
            MG635UADPIDictionary.Add(24, 9);
            MG635UADPIDictionary.Add(27, 10);
            MG635UADPIDictionary.Add(29, 11);
            MG635UADPIDictionary.Add(31, 12);
            MG635UADPIDictionary.Add(33, 13);
            MG635UADPIDictionary.Add(36, 14);
            MG635UADPIDictionary.Add(38, 15);
            MG635UADPIDictionary.Add(40, 16);
            MG635UADPIDictionary.Add(43, 17);
            MG635UADPIDictionary.Add(45, 18);
            MG635UADPIDictionary.Add(47, 19);
            MG635UADPIDictionary.Add(49, 20);
            MG635UADPIDictionary.Add(52, 21);
            MG635UADPIDictionary.Add(54, 22);
            MG635UADPIDictionary.Add(56, 23);
            MG635UADPIDictionary.Add(58, 24);
            MG635UADPIDictionary.Add(61, 25);
            MG635UADPIDictionary.Add(63, 26);
            MG635UADPIDictionary.Add(65, 27);
            MG635UADPIDictionary.Add(67, 28);
            MG635UADPIDictionary.Add(70, 29);
            MG635UADPIDictionary.Add(72, 30);
            MG635UADPIDictionary.Add(74, 31);
            MG635UADPIDictionary.Add(77, 32);
            MG635UADPIDictionary.Add(79, 33);
            MG635UADPIDictionary.Add(81, 34);
            MG635UADPIDictionary.Add(83, 35);
            MG635UADPIDictionary.Add(86, 36);
            MG635UADPIDictionary.Add(88, 37);
            MG635UADPIDictionary.Add(90, 38);
            MG635UADPIDictionary.Add(92, 39);
            MG635UADPIDictionary.Add(95, 40);
            MG635UADPIDictionary.Add(97, 41);
            MG635UADPIDictionary.Add(99, 42);
            MG635UADPIDictionary.Add(102, 43);
            MG635UADPIDictionary.Add(104, 44);
            MG635UADPIDictionary.Add(106, 45);
            MG635UADPIDictionary.Add(108, 46);
            MG635UADPIDictionary.Add(111, 47);
            MG635UADPIDictionary.Add(113, 48);
            MG635UADPIDictionary.Add(115, 49);
            MG635UADPIDictionary.Add(117, 50);
            MG635UADPIDictionary.Add(120, 51);
            MG635UADPIDictionary.Add(122, 52);
            MG635UADPIDictionary.Add(124, 53);
            MG635UADPIDictionary.Add(127, 54);
            MG635UADPIDictionary.Add(129, 55);
            MG635UADPIDictionary.Add(131, 56);
            MG635UADPIDictionary.Add(133, 57);
            MG635UADPIDictionary.Add(135, 58);
            MG635UADPIDictionary.Add(138, 59);
            MG635UADPIDictionary.Add(140, 60);
            // The last key 144 is also mapped to position 0, the same position as key 4, so two
            // raw values land on one slider position and a slider position cannot be turned back
            // into a raw value through this dictionary.
            MG635UADPIDictionary.Add(144, 0);//循环
        }

        /// <summary>
        /// Converts a slider position into a raw DPI value by direct array indexing; for the 61
        /// values shared with the dictionary it is the inverse of MG635UADPIDictionary.
        /// </summary>
        public static int MG635UAChangeDpiData(int barValue)
        {
            // The 62 entries list the same values as the dictionary keys, in the same order, so
            // position n here matches the dictionary pair (value, n) for n 0 to 60; the array is
            // rebuilt on each call.
            int[] MG635UADpiData = new int[] { 4, 6, 9, 11, 13, 15, 18, 20, 22, 24, 27, 29, 31, 33, 36, 38, 40, 43, 45, 47, 49, 52, 54, 56, 58, 61, 63, 65, 67, 70, 72, 74, 77, 79, 81, 83, 86, 88, 90, 92, 95, 97, 99, 102, 104, 106, 108, 111, 113, 115, 117, 120, 122, 124, 127, 129, 131, 133, 135, 138, 140, 144 };
            // Example: barValue 10 returns 27, and the dictionary maps 27 back to 10; barValue 61
            // returns 144, whose dictionary value is 0, not 61. Any barValue below 0 or above 61
            // throws IndexOutOfRangeException, since there is no range check.
            return MG635UADpiData[barValue];
        }



        /// <summary>
        /// 记录功能按键列表
        /// </summary>
        public static List<byte[]> FunctionList = new List<byte[]>();
        /// <summary>
        /// A value type holding a byte code and a display name; copying a Function copies the array
        /// reference, so two copies share and can both change the same bytes.
        /// </summary>
        public struct Function
        {
            /// <summary>
            /// Every entry shown is a four-byte array; code that writes it out may rely on that
            /// length.
            /// </summary>
            public byte[] code;//用于写入
            /// <summary>
            /// Plain display text, captured from the language table or a literal when the entry is
            /// created.
            /// </summary>
            public string Name;
        }

        //原始键值列表，用于选择好鼠标型号时，依次写入
        public static List<Function> OriginalKeyCodeList = new List<Function>();

        //按键功能列表，用于写入
        public static Dictionary<int, string> FunctionNameList = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by position 0 to 56 and filled by GetFunctionNameListMouse; reading a key before
        /// that method runs throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, Function> FunctionNameListMouse = new Dictionary<int, Function>();
    }
}
