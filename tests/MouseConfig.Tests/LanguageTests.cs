/*
 * Loads the shipped language file and checks the tables built from it. There must be more than 206
 * labels, so index 206 that ShowCmd reads exists, a 57-entry mouse function table with a name for
 * each entry, and a key-name table with one row of 256 CODE_ columns.
 */
using G90EVO;
using G90EVO.Cmd;
using Xunit;

namespace MouseConfig.Tests
{
    /// <summary>The labels the program reads at start, and the function table built from them.</summary>
    public class LanguageTests
    {
        [Fact]
        public void ShippedLanguageLabelsEveryMouseFunction()
        {
            MyXml.LoadLanguage();
            Assert.Equal("English", MyXml.CurrentLan);
            Assert.True(MyXml.liCurrentLan.Count > 206);
            Assert.Equal("Save", MyXml.liCurrentLan[109]);

            // The function table is static and is built only while still empty, since another test
            // may already have filled it.
            if (FunctionClass.FunctionNameListMouse.Count == 0)
            {
                FunctionClass.GetFunctionNameListMouse();
            }
            Assert.Equal(57, FunctionClass.FunctionNameListMouse.Count);
            foreach (FunctionClass.Function f in FunctionClass.FunctionNameListMouse.Values)
            {
                Assert.False(string.IsNullOrEmpty(f.Name));
            }
            Assert.Equal("Left Button", FunctionClass.FunctionNameListMouse[0].Name);
            Assert.Equal("Copy", FunctionClass.FunctionNameListMouse[20].Name);
            Assert.Equal(new byte[] { 0x00, 0xe0, 0x06, 0x00 }, FunctionClass.FunctionNameListMouse[20].code);
        }

        [Fact]
        public void KeyTableNamesEveryVirtualKeyColumn()
        {
            System.Data.DataTable table = keyASCII.GetKeyTable();
            Assert.Single(table.Rows);
            Assert.Equal(256, table.Columns.Count);
            // Column names are the code in two hex digits, as MacroEdit builds them: 0x41 is A,
            // 0x0D is Enter.
            Assert.Equal("A", table.Rows[0]["CODE_41"]);
            Assert.Equal("Enter", table.Rows[0]["CODE_0D"]);
        }
    }
}
