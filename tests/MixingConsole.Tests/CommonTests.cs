/*
 * Checks the shared helpers in MixingConsole.Common: round-trips of binary conversion, the rights
 * each password level gets, the progress dialog's results, and the values read from the settings
 * file.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Common;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The common layer the screens and the console link rest on.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void DataConvWritesLittleEndianAndReadsBack()
        {
            byte[] buf = new byte[32];
            int iOffset = 0;
            Utiles.SetDataConv(buf, (ushort)0x1234, ref iOffset);
            Utiles.SetDataConv(buf, 0x89ABCDEFu, ref iOffset);
            Utiles.SetDataConv(buf, 0x0102030405060708UL, ref iOffset);
            Utiles.SetDataConv(buf, "AB".ToCharArray(), ref iOffset);
            // 2 + 4 + 8 bytes for the numbers plus 2 for "AB" make 16, so each char takes one
            // byte.
            Assert.Equal(16, iOffset);
            // 0x1234 is stored as 0x34, 0x12, the low byte first, and the ulong likewise starts
            // with 0x08.
            Assert.Equal(new byte[] { 0x34, 0x12, 0xEF, 0xCD, 0xAB, 0x89, 0x08 }, new ArraySegment<byte>(buf, 0, 7));

            ushort sh = 0; uint ui = 0; ulong ul = 0; char[] ac = new char[2];
            // The offset is reset so the reads walk the buffer in the same order as the writes.
            iOffset = 0;
            Utiles.GetDataConv(buf, ref sh, ref iOffset);
            Utiles.GetDataConv(buf, ref ui, ref iOffset);
            Utiles.GetDataConv(buf, ref ul, ref iOffset);
            Utiles.GetDataConv(buf, ref ac, ref iOffset);
            Assert.Equal(0x1234, sh);
            Assert.Equal(0x89ABCDEFu, ui);
            Assert.Equal(0x0102030405060708UL, ul);
            Assert.Equal("AB", new string(ac));
        }

        [Fact]
        public void PasswordGivesTheRightsOfItsLevel()
        {
            // The first argument is checked against the three level passwords that follow it.
            Permission.Rights oSi = Permission.Check("si", "si", "admin", "user");
            Assert.True(oSi.CanUseSetup && oSi.CanUseSystem);
            Permission.Rights oAdmin = Permission.Check("admin", "si", "admin", "user");
            Assert.True(oAdmin.CanUseSetup);
            Assert.False(oAdmin.CanUseSystem);
            Assert.False(Permission.Check("user", "si", "admin", "user").CanUseSetup);
            // A password that matches no level gives null rather than a Rights object.
            Assert.Null(Permission.Check("wrong", "si", "admin", "user"));
        }

        [Fact]
        public void ProgressDialogGivesOkOnSuccessAndAbortOnFailure()
        {
            using (dlgProgress dlg = new dlgProgress())
            {
                dlg.SetThreadDelegate(() => true);
                Assert.Equal(DialogResult.OK, dlg.ShowDlg());
            }
            using (dlgProgress dlg = new dlgProgress())
            {
                // An exception thrown by the job also ends the dialog with Abort, not only a false
                // result.
                dlg.SetThreadDelegate(() => { throw new InvalidOperationException("no console"); });
                Assert.Equal(DialogResult.Abort, dlg.ShowDlg());
            }
        }

        [Fact]
        public void SettingsFileBesideTheProgramIsRead()
        {
            // The shipped settings file runs the program stand-alone, against this machine.
            Assert.Equal(Const.CONFIG_ON, Config.STAND_ALONE_MODE);
            Assert.Equal("127.0.0.1", Config.PRI_ROUTER_IP);
        }
    }
}
