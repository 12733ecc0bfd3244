/*
 * Checks that KBSQLManage writes mouse parameters, button bindings and macros to its database and
 * reads them back per profile ID. xUnit makes a fresh instance for each test. So the constructor
 * points the static DbPath at a file in a new GUID-named temp folder, and Dispose deletes that
 * folder, keeping tests from seeing each other's rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using G90EVO.Cmd;
using Xunit;

namespace MouseConfig.Tests
{
    /// <summary>KBSQLManage on a temporary database file, one per test.</summary>
    public class DataTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "MouseConfigTests", Guid.NewGuid().ToString());

        public DataTests()
        {
            KBSQLManage.DbPath = Path.Combine(folder, "test.db");
        }

        public void Dispose()
        {
            // The recursive delete removes the database file along with the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MouseParameterComesBackForItsProfileOnly()
        {
            MouseParameter p = new MouseParameter { DPIData1_X = 5, DPIData6_X = 2, DPILv = 3, ReportingRate = 500, AngleSnap = 1, MouseMoveSpeed = 14, MouseSpeedaccuracy = 1, MouseHeight = 2 };
            // Saved under profile ID 1, so the lookup for ID 2 below must find nothing and return
            // null.
            KBSQLManage.SaveDPIAndRP(p, "Default", 1);

            MouseParameter back = KBSQLManage.FindMouseParameter(1);
            Assert.Equal(new[] { 5, 2, 3, 500, 1, 14, 1, 2 }, new[] { back.DPIData1_X, back.DPIData6_X, back.DPILv, back.ReportingRate, back.AngleSnap, back.MouseMoveSpeed, back.MouseSpeedaccuracy, back.MouseHeight });
            Assert.Null(KBSQLManage.FindMouseParameter(2));
        }

        [Fact]
        public void ButtonsAndMacroBindingComeBack()
        {
            List<KeyCommon> keys = new List<KeyCommon>();
            for (int i = 0; i < 7; i++)
            {
                // Key i gets FunctionID i, text "F"+i and i as its third UsingByte, so any index
                // mixup on the way back shows up as a wrong number.
                keys.Add(new KeyCommon { FunctionID = i, KeyText = "F" + i, _commonType = KeyCommon.CommonType.鼠标功能, UsingByte = new byte[] { 0x01, 0x00, (byte)i, 0x00 } });
            }
            keys[3]._commonType = KeyCommon.CommonType.宏功能;
            // The relation bytes bind macro 9 to index 3, the key just marked as a macro.
            KBSQLManage.SaveKeyAndMacro(keys, new byte[] { 0, 0, 0, 9, 0, 0, 0 }, "Default", 1);

            MouseProfileEntity entity = new MouseProfileEntity();
            KBSQLManage.ReadKeyAndMacro(1, entity);
            Assert.Equal(7, entity.Key_List.Count);
            Assert.Equal(new byte[] { 0, 0, 0, 9, 0, 0, 0 }, entity.MacroRelationByte);
            // The KeyText saved comes back as KeyName.
            Assert.Equal("F3", entity.Key_List[3].KeyName);
            Assert.Equal(KeyCommon.CommonType.宏功能, entity.Key_List[3]._commonType);
            Assert.Equal(new byte[] { 0x01, 0x00, 6, 0x00 }, entity.Key_List[6].UsingByte);
        }

        [Fact]
        public void MacroIsStoredUpdatedRenamedAndDeleted()
        {
            Macro m = new Macro { MacroName = "Macro_1", Number = 1, MacroID = 4, RepeateTime = 3, DelayType = true, MacroItemData = new MacroDatas() };
            m.MacroItemData.MacroLayers.Add(new LayerItem { KeyValue = 65, EventType = 2, Num = 1, Delay = 50, MyContent = "A" });
            // Each write's positive result is taken as success.
            Assert.True(KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.MacroItemData, 1) > 0);

            // The second save replaces the steps: a key step for 66, then a type 10 position step
            // whose KeyValue stays at its default 0.
            m.MacroItemData = new MacroDatas(new ObservableCollection<LayerItem>
            {
                new LayerItem { KeyValue = 66, EventType = 2, Num = 1, Delay = 10 },
                new LayerItem { EventType = 10, Num = 2, Delay = 20, PointX = 300, PointY = 400 }
            });
            Assert.True(KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.UpMacroItemData, 1) > 0);
            m.MacroName = "Renamed";
            Assert.True(KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.UpMacroNameData, 1) > 0);

            // FindMacro takes the macro ID as a string.
            Macro found = KBSQLManage.FindMacro(1, "4");
            Assert.Equal("Renamed", found.MacroName);
            Assert.Equal(3, found.RepeateTime);
            Assert.Equal(new[] { 66, 0 }, new[] { found.MacroItemData.MacroLayers[0].KeyValue, found.MacroItemData.MacroLayers[1].KeyValue });
            Assert.Equal(400, found.MacroItemData.MacroLayers[1].PointY);
            // The step update and the rename must change the one row, not add another.
            Assert.Single(KBSQLManage.ReadAllMacroInUsingProfile(1));

            Assert.True(KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.DelMacro, 1) > 0);
            Assert.Empty(KBSQLManage.ReadAllMacroInUsingProfile(1));
            // After deletion FindMacro still returns a Macro, but with no step data.
            Assert.Null(KBSQLManage.FindMacro(1, "4").MacroItemData);
        }

        [Fact]
        public void NewMacroWithoutStepsHasNoItemData()
        {
            Macro m = new Macro { MacroName = "Macro_2", Number = 2, MacroID = 5, RepeateTime = 1 };
            // MacroNameData stores the name and settings without steps.
            Assert.True(KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.MacroNameData, 1) > 0);

            Macro found = KBSQLManage.FindMacro(1, "5");
            Assert.Equal("Macro_2", found.MacroName);
            Assert.Null(found.MacroItemData);
            // Renaming under profile 2 gives 0 because the macro belongs to profile 1.
            Assert.Equal(0, KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.UpMacroNameData, 2));
        }
    }
}
