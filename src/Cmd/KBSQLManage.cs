using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Media;
using SQLite;

namespace G90EVO.Cmd
{
    /// <summary>
    /// 数据库操作: the profile in use, its keys, sensor settings, lighting and macros, kept in one
    /// SQLite file. Every call opens its own connection on DbPath and creates missing tables.
    /// Only ReadUsingProfile and UpdateLightData (and the private light methods they call) touch
    /// WPF types, so the rest runs without WPF.
    /// </summary>
    public static class KBSQLManage
    {
        public enum MacroManageType
        {
            MacroItemData,
            DelMacro,
            UpMacroItemData,
            MacroNameData,
            UpMacroNameData
        }

        /// <summary>The database file; its folder is created on first use.</summary>
        public static string DbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MouseConfig", "MouseConfig.db");

        private const string DefaultProfileName = "Default";

        private class ProfileRow
        {
            public int ProfileID { get; set; }
            public string ProfileName { get; set; }
        }

        private class LightRow
        {
            public byte[] LightByte { get; set; }
            public byte ColorMode { get; set; }
            public byte LEDNumber { get; set; }
            public byte LightBright { get; set; }
            public byte LightSpeed { get; set; }
            public byte LEDOnOff { get; set; }
        }

        private static SQLiteConnection Open()
        {
            // GetFullPath gives a bare file name a folder. Without it GetDirectoryName returns an
            // empty string, which CreateDirectory rejects. CreateDirectory does nothing if the
            // folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DbPath)));
            SQLiteConnection db = new SQLiteConnection(DbPath);
            // IF NOT EXISTS makes these statements safe to run on every open, but a table already
            // stored with other columns is left as it is.
            db.Execute("CREATE TABLE IF NOT EXISTS Profile (ProfileID INTEGER PRIMARY KEY AUTOINCREMENT, ProfileName TEXT, IsUsing INTEGER NOT NULL)");
            db.Execute("CREATE TABLE IF NOT EXISTS KeyData (ProfileID INTEGER NOT NULL, KeyID INTEGER NOT NULL, FunctionID INTEGER, KeyText TEXT, CommonType INTEGER, UsingByte BLOB, MacroID INTEGER, PRIMARY KEY (ProfileID, KeyID))");
            db.Execute("CREATE TABLE IF NOT EXISTS MouseParameter (ProfileID INTEGER PRIMARY KEY, DPIData1_X INTEGER, DPIData2_X INTEGER, DPIData3_X INTEGER, DPIData4_X INTEGER, DPIData5_X INTEGER, DPIData6_X INTEGER, DPILv INTEGER, ReportingRate INTEGER, AngleSnap INTEGER, MouseMoveSpeed INTEGER, MouseSpeedaccuracy INTEGER, MouseHeight INTEGER)");
            db.Execute("CREATE TABLE IF NOT EXISTS Light (ProfileID INTEGER PRIMARY KEY, LightByte BLOB, ColorMode INTEGER, LEDNumber INTEGER, LightBright INTEGER, LightSpeed INTEGER, LEDOnOff INTEGER)");
            db.Execute("CREATE TABLE IF NOT EXISTS LightColor (ProfileID INTEGER NOT NULL, ColorIndex INTEGER NOT NULL, Argb INTEGER, PRIMARY KEY (ProfileID, ColorIndex))");
            db.Execute("CREATE TABLE IF NOT EXISTS Macro (ProfileID INTEGER NOT NULL, MacroID INTEGER NOT NULL, MacroName TEXT, Number INTEGER, MacroType INTEGER, RepeateTime INTEGER, DelayType INTEGER, PRIMARY KEY (ProfileID, MacroID))");
            db.Execute("CREATE TABLE IF NOT EXISTS MacroStep (ProfileID INTEGER NOT NULL, MacroID INTEGER NOT NULL, StepIndex INTEGER NOT NULL, KeyValue INTEGER, Content TEXT, MyContent TEXT, EventType INTEGER, Num INTEGER, Delay INTEGER, PointX INTEGER, PointY INTEGER, PRIMARY KEY (ProfileID, MacroID, StepIndex))");
            return db;
        }

        #region 配置

        /// <summary>
        /// 读取正在使用的配置; on first start the default profile is stored first.
        /// FunctionClass's tables must be built before this is called.
        /// </summary>
        public static MouseProfileEntity ReadUsingProfile(out int profileId, out string profileName)
        {
            ProfileRow profile;
            bool firstStart = false;
            using (SQLiteConnection db = Open())
            {
                // FindWithQuery returns null when no profile is marked in use, which is how a
                // first start is detected.
                profile = db.FindWithQuery<ProfileRow>("SELECT ProfileID, ProfileName FROM Profile WHERE IsUsing = 1");
                if (profile == null)
                {
                    db.Execute("INSERT INTO Profile (ProfileName, IsUsing) VALUES (?, 1)", DefaultProfileName);
                    // last_insert_rowid is kept per connection, so it must be read on the same
                    // connection that ran the insert.
                    profile = new ProfileRow { ProfileID = db.ExecuteScalar<int>("SELECT last_insert_rowid()"), ProfileName = DefaultProfileName };
                    firstStart = true;
                }
            }
            profileId = profile.ProfileID;
            profileName = profile.ProfileName;

            // This runs after the connection above is closed, because both calls open their own.
            // It must come before the reads below: ReadLight expects a Light row to exist.
            if (firstStart)
            {
                SaveDefaultProfile(profileName, profileId);
                UpdateLightData(profileId, DefaultLight());
            }

            MouseProfileEntity entity = new MouseProfileEntity();
            ReadKeyAndMacro(profileId, entity);
            entity.MouseParameterEntity = FindMouseParameter(profileId);
            entity.Lightentity = ReadLight(profileId);
            return entity;
        }

        /// <summary>
        /// 默认配置: buttons 1-5 take mouse functions 0-4, button 6 DPI+ (8), button 7 DPI- (9),
        /// no macro bound; DPI steps 0-5 with level 0, 1000 Hz, angle snap off, pointer speed 10.
        /// </summary>
        private static void SaveDefaultProfile(string profileName, int profileId)
        {
            // Entry i goes to button i + 1, so buttons 1-5 get functions 0-4, button 6 gets 8 and
            // button 7 gets 9.
            int[] functionIds = { 0, 1, 2, 3, 4, 8, 9 };
            List<KeyCommon> keys = new List<KeyCommon>();
            for (int i = 0; i < functionIds.Length; i++)
            {
                // FunctionNameListMouse must already hold these ids; MainWindow builds it before
                // reading the profile.
                FunctionClass.Function f = FunctionClass.FunctionNameListMouse[functionIds[i]];
                keys.Add(new KeyCommon
                {
                    KeyID = i + 1,
                    FunctionID = functionIds[i],
                    KeyText = f.Name,
                    _commonType = KeyCommon.CommonType.默认功能,
                    UsingByte = f.code
                });
            }
            // Seven zero entries mean no macro on any button. The array must be at least as long
            // as keys, since SaveKeyAndMacro indexes it per key.
            SaveKeyAndMacro(keys, new byte[7], profileName, profileId);

            MouseParameter p = new MouseParameter
            {
                DPIData1_X = 0,
                DPIData2_X = 1,
                DPIData3_X = 2,
                DPIData4_X = 3,
                DPIData5_X = 4,
                DPIData6_X = 5,
                DPILv = 0,
                ReportingRate = 1000,
                AngleSnap = 0,
                MouseMoveSpeed = 10,
                MouseSpeedaccuracy = 0,
                MouseHeight = 1
            };
            SaveDPIAndRP(p, profileName, profileId);
        }

        /// <summary>读取按键及其绑定的宏 (KeyID 1-7 in order; MacroRelationByte[i] belongs to Key_List[i]).</summary>
        public static void ReadKeyAndMacro(int profileId, MouseProfileEntity entity)
        {
            using (SQLiteConnection db = Open())
            {
                // The alias gives the column the member's name, so the stored type lands in
                // _commonType.
                entity.Key_List = db.Query<KeyCommon>("SELECT KeyID, FunctionID, KeyText, CommonType AS _commonType, UsingByte FROM KeyData WHERE ProfileID = ? ORDER BY KeyID", profileId);
                // Both queries sort by KeyID, so MacroRelationByte[i] and Key_List[i] describe the
                // same button. A 0 here means no macro.
                entity.MacroRelationByte = db.QueryScalars<byte>("SELECT MacroID FROM KeyData WHERE ProfileID = ? ORDER BY KeyID", profileId).ToArray();
            }
        }

        /// <summary>保存按键; key i is stored as button i + 1 together with macroRelation[i].</summary>
        public static void SaveKeyAndMacro(List<KeyCommon> keys, byte[] macroRelation, string profileName, int profileId)
        {
            using (SQLiteConnection db = Open())
            {
                // One transaction, so either all keys are written or none are.
                db.RunInTransaction(() =>
                {
                    for (int i = 0; i < keys.Count; i++)
                    {
                        // INSERT OR REPLACE on (ProfileID, KeyID) overwrites each button. Rows for
                        // buttons beyond keys.Count are left untouched.
                        db.Execute("INSERT OR REPLACE INTO KeyData (ProfileID, KeyID, FunctionID, KeyText, CommonType, UsingByte, MacroID) VALUES (?, ?, ?, ?, ?, ?, ?)",
                            profileId, i + 1, keys[i].FunctionID, keys[i].KeyText, (int)keys[i]._commonType, keys[i].UsingByte, macroRelation[i]);
                    }
                });
            }
        }

        /// <summary>保存DPI、回报率、角度捕捉、指针速度与静默高度.</summary>
        public static void SaveDPIAndRP(MouseParameter p, string profileName, int profileId)
        {
            using (SQLiteConnection db = Open())
            {
                // ProfileID is the primary key, so each profile keeps exactly one parameter row
                // and this overwrites it.
                db.Execute("INSERT OR REPLACE INTO MouseParameter (ProfileID, DPIData1_X, DPIData2_X, DPIData3_X, DPIData4_X, DPIData5_X, DPIData6_X, DPILv, ReportingRate, AngleSnap, MouseMoveSpeed, MouseSpeedaccuracy, MouseHeight) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    profileId, p.DPIData1_X, p.DPIData2_X, p.DPIData3_X, p.DPIData4_X, p.DPIData5_X, p.DPIData6_X, p.DPILv, p.ReportingRate, p.AngleSnap, p.MouseMoveSpeed, p.MouseSpeedaccuracy, p.MouseHeight);
            }
        }

        /// <summary>读取鼠标参数; null when the profile has none stored.</summary>
        public static MouseParameter FindMouseParameter(int profileId)
        {
            using (SQLiteConnection db = Open())
            {
                return db.FindWithQuery<MouseParameter>("SELECT DPIData1_X, DPIData2_X, DPIData3_X, DPIData4_X, DPIData5_X, DPIData6_X, DPILv, ReportingRate, AngleSnap, MouseMoveSpeed, MouseSpeedaccuracy, MouseHeight FROM MouseParameter WHERE ProfileID = ?", profileId);
            }
        }

        #endregion

        #region 灯效

        /// <summary>保存灯效; the colours are stored as ARGB ints in list order.</summary>
        public static void UpdateLightData(int profileId, LightCommon light)
        {
            using (SQLiteConnection db = Open())
            {
                db.RunInTransaction(() =>
                {
                    // The light row and its colours are written in one transaction, so they change
                    // together or not at all.
                    db.Execute("INSERT OR REPLACE INTO Light (ProfileID, LightByte, ColorMode, LEDNumber, LightBright, LightSpeed, LEDOnOff) VALUES (?, ?, ?, ?, ?, ?, ?)",
                        profileId, light.LightByte, light.ColorMode, light.LEDNumber, light.LightBright, light.LightSpeed, light.LEDOnOff);
                    SaveLightColors(db, profileId, light.CheckBokColorList);
                });
            }
        }

        private static void SaveLightColors(SQLiteConnection db, int profileId, ObservableCollection<Color> colors)
        {
            // Old colours are deleted first, so a shorter list leaves no stale entries at higher
            // indexes.
            db.Execute("DELETE FROM LightColor WHERE ProfileID = ?", profileId);
            for (int i = 0; i < colors.Count; i++)
            {
                // Each channel is shifted into one int. For example A=255, R=0x10, G=0x20, B=0x30
                // gives 0xFF102030. Any alpha of 128 or more makes the stored int negative.
                db.Execute("INSERT INTO LightColor (ProfileID, ColorIndex, Argb) VALUES (?, ?, ?)",
                    profileId, i, (colors[i].A << 24) | (colors[i].R << 16) | (colors[i].G << 8) | colors[i].B);
            }
        }

        private static LightCommon ReadLight(int profileId)
        {
            using (SQLiteConnection db = Open())
            {
                // The row is used without a null check, so a Light row must exist for the profile.
                // ReadUsingProfile stores one on first start.
                LightRow row = db.FindWithQuery<LightRow>("SELECT LightByte, ColorMode, LEDNumber, LightBright, LightSpeed, LEDOnOff FROM Light WHERE ProfileID = ?", profileId);
                LightCommon light = new LightCommon
                {
                    LightByte = row.LightByte,
                    ColorMode = row.ColorMode,
                    LEDNumber = row.LEDNumber,
                    LightBright = row.LightBright,
                    LightSpeed = row.LightSpeed,
                    LEDOnOff = row.LEDOnOff
                };
                // Sorting by ColorIndex restores the order the list was saved in.
                foreach (int argb in db.QueryScalars<int>("SELECT Argb FROM LightColor WHERE ProfileID = ? ORDER BY ColorIndex", profileId))
                {
                    // The byte casts keep only the low eight bits after each shift, so negative
                    // stored values come back as the original channels.
                    light.CheckBokColorList.Add(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
                }
                return light;
            }
        }

        /// <summary>默认灯效, as LightMode's reset sets it.</summary>
        private static LightCommon DefaultLight()
        {
            return new LightCommon
            {
                CheckBokColorList = FunctionClass.GetCheckBoxDefaultColor(),
                LightByte = FunctionClass.GetDefaultLightByte(),
                ColorMode = 1,
                LEDNumber = 5,
                LightBright = 1,
                LightSpeed = 1,
                LEDOnOff = 0
            };
        }

        #endregion

        #region 宏

        /// <summary>
        /// 宏的存储, returning the rows written. MacroItemData stores the macro and its steps
        /// (again if already stored), UpMacroItemData replaces the steps, repeat count and delay
        /// type of a stored macro, MacroNameData stores the macro without its steps,
        /// UpMacroNameData renames it, DelMacro deletes it with its steps.
        /// </summary>
        public static int MacroDataMethod(Macro m, MacroManageType type, int profileId)
        {
            // Set inside the lambda because RunInTransaction takes an Action and cannot return a
            // count.
            int rows = 0;
            using (SQLiteConnection db = Open())
            {
                // The macro row and its steps are written, or deleted, together.
                db.RunInTransaction(() =>
                {
                    switch (type)
                    {
                        case MacroManageType.MacroItemData:
                            rows = SaveMacroRow(db, m, profileId) + SaveMacroSteps(db, m, profileId);
                            break;
                        case MacroManageType.UpMacroItemData:
                            // This only updates an existing macro. If it is not stored, rows stays
                            // 0 and no steps are written, so no steps exist without a macro.
                            rows = db.Execute("UPDATE Macro SET RepeateTime = ?, DelayType = ? WHERE ProfileID = ? AND MacroID = ?", m.RepeateTime, m.DelayType, profileId, m.MacroID);
                            if (rows > 0)
                            {
                                rows += SaveMacroSteps(db, m, profileId);
                            }
                            break;
                        case MacroManageType.MacroNameData:
                            rows = SaveMacroRow(db, m, profileId);
                            break;
                        case MacroManageType.UpMacroNameData:
                            rows = db.Execute("UPDATE Macro SET MacroName = ? WHERE ProfileID = ? AND MacroID = ?", m.MacroName, profileId, m.MacroID);
                            break;
                        case MacroManageType.DelMacro:
                            // The return value is the number of step rows plus the macro row. It
                            // is 0 when the macro was not stored.
                            rows = db.Execute("DELETE FROM MacroStep WHERE ProfileID = ? AND MacroID = ?", profileId, m.MacroID)
                                + db.Execute("DELETE FROM Macro WHERE ProfileID = ? AND MacroID = ?", profileId, m.MacroID);
                            break;
                    }
                });
            }
            return rows;
        }

        private static int SaveMacroRow(SQLiteConnection db, Macro m, int profileId)
        {
            // INSERT OR REPLACE does not touch MacroStep, so MacroNameData on a stored macro keeps
            // its steps.
            return db.Execute("INSERT OR REPLACE INTO Macro (ProfileID, MacroID, MacroName, Number, MacroType, RepeateTime, DelayType) VALUES (?, ?, ?, ?, ?, ?, ?)",
                profileId, m.MacroID, m.MacroName, m.Number, m.MacroType, m.RepeateTime, m.DelayType);
        }

        private static int SaveMacroSteps(SQLiteConnection db, Macro m, int profileId)
        {
            // Old steps are cleared first, so a shorter list leaves none behind. StepIndex is the
            // list position.
            db.Execute("DELETE FROM MacroStep WHERE ProfileID = ? AND MacroID = ?", profileId, m.MacroID);
            int rows = 0;
            // MacroItemData must be set for the MacroItemData and UpMacroItemData cases.
            for (int i = 0; i < m.MacroItemData.MacroLayers.Count; i++)
            {
                LayerItem l = m.MacroItemData.MacroLayers[i];
                rows += db.Execute("INSERT INTO MacroStep (ProfileID, MacroID, StepIndex, KeyValue, Content, MyContent, EventType, Num, Delay, PointX, PointY) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    profileId, m.MacroID, i, l.KeyValue, l.Content, l.MyContent, l.EventType, l.Num, l.Delay, l.PointX, l.PointY);
            }
            return rows;
        }

        private static List<LayerItem> ReadMacroSteps(SQLiteConnection db, int profileId, int macroId)
        {
            return db.Query<LayerItem>("SELECT KeyValue, Content, MyContent, EventType, Num, Delay, PointX, PointY FROM MacroStep WHERE ProfileID = ? AND MacroID = ? ORDER BY StepIndex", profileId, macroId);
        }

        /// <summary>
        /// 查找宏及其步骤. A macro with no stored steps (or not stored at all) comes back with
        /// MacroItemData null.
        /// </summary>
        public static Macro FindMacro(int profileId, string macroId)
        {
            // Convert.ToInt32 gives 0 for null and throws on text that is not a number.
            int id = Convert.ToInt32(macroId);
            using (SQLiteConnection db = Open())
            {
                // A macro that is not stored still comes back, with only MacroID set.
                Macro m = db.FindWithQuery<Macro>("SELECT MacroID, MacroName, Number, MacroType, RepeateTime, DelayType FROM Macro WHERE ProfileID = ? AND MacroID = ?", profileId, id)
                    ?? new Macro { MacroID = id };
                List<LayerItem> steps = ReadMacroSteps(db, profileId, id);
                // With no steps, MacroItemData is left as the new Macro has it.
                if (steps.Count > 0)
                {
                    m.MacroItemData = new MacroDatas { MacroLayers = new ObservableCollection<LayerItem>(steps) };
                }
                return m;
            }
        }

        /// <summary>读取配置的所有宏, each with its steps (an empty list when none are stored).</summary>
        public static List<Macro> ReadAllMacroInUsingProfile(int profileId)
        {
            using (SQLiteConnection db = Open())
            {
                // Sorted by Number, not MacroID.
                List<Macro> macros = db.Query<Macro>("SELECT MacroID, MacroName, Number, MacroType, RepeateTime, DelayType FROM Macro WHERE ProfileID = ? ORDER BY Number", profileId);
                foreach (Macro m in macros)
                {
                    // Unlike FindMacro, every macro gets a step list here, even an empty one.
                    m.MacroItemData = new MacroDatas { MacroLayers = new ObservableCollection<LayerItem>(ReadMacroSteps(db, profileId, m.MacroID)) };
                }
                return macros;
            }
        }

        #endregion
    }
}
