using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CYLEDOR.Web.Services;
using Model;
using Model.Masters;
using Model.Masters.Slipbook;
using Model.Transactions;
using Xunit;
using Action = Model.Settings.Action;

namespace CYLEDOR.Web.Tests
{
    [Collection("Site")]
    public class InstructionEntryTests
    {
        private const string A = "1200000000002101", B = "1200000000002102", ISIN = "INE210000001";
        private readonly SiteHost _Host;

        public InstructionEntryTests(SiteHost vHost)
        {
            _Host = vHost;
            _Host.Client(new modClientMaster { CCLIENTBOID = A, CCLIENTNAME = "Tara Sen", CPAN = "TARAS2101T" });
            _Host.Client(new modClientMaster { CCLIENTBOID = B, CCLIENTNAME = "Ravi Sen", CPAN = "RAVIS2102R" });
            _Host.Sql("INSERT OR IGNORE INTO ISIN (CISINCODE, CISINNAME) VALUES ('" + ISIN + "', 'T1 Steel'); INSERT OR IGNORE INTO BP VALUES ('T1CM0001', 'T1 Broking', 'CM', 'T1CM', 'A');"
                + "INSERT OR IGNORE INTO Settlement VALUES ('T1N', 'T1S1', '2026-01-01', '2099-01-01', NULL), ('T1N', 'T1S2', '2099-01-01', '2099-01-01', NULL);"
                + "INSERT OR REPLACE INTO Holding VALUES ('" + A + "', '" + ISIN + "', 1000, 0, 0, NULL)");
            Record.Exception(() => _Host.Data("InsertUpdateSlipbookInward", new modSlipbookInward { CSLIPBOOKTAG = "T1", CPREFIX = "T1", NSTARTBOOKNO = 2101, NNOOFBOOKS = 1, NSLIPSPERBOOK = 30, NSTARTSLIPNO = 2101 }));
            Record.Exception(() => _Host.Data("SaveAssignAllSlipBookRecords", new modAssignSlip { CCLIENTBOID = A, NBOOKNO = 2101 }));
        }

        private object[] T(string vOperation, params object[] vArguments) => _Host.Run(typeof(TransactionService), vOperation, vArguments);
        private DataTable Tab(string vOperation, params object[] vArguments) => (DataTable)T(vOperation, vArguments)[0];
        private string Refusal(string vOperation, params object[] vArguments) => _Host.Refusal(typeof(TransactionService), vOperation, vArguments);
        private static S Slip<S>(long vSlipNo, string vCounter = B, InstructionType? vType = null) where S : modSlipInstructions, new()
            => new S { CCLIENTBOID = A, NSLIPNO = vSlipNo, CPREFIX = "T1", CSLIPBOOKTAG = "T1", CISINCODE = ISIN, NQUANTITY = 10, DEXECUTIONDATE = DateTime.Today, CCOUNTERBOID = vCounter, NINSTRUCTIONTYPE = vType, CSETTLEMENTNO = "T1S1" };

        [Fact]
        public void PoolAndPayInInstructionsAreEnteredOnSlipsAndReadBack()
        {
            Assert.Equal("Unused", T("getCMPoolBOIDList", Slip<modCMPoolTransferInstruction>(2101))[1]);
            Assert.Equal("Record saved successfully", T("SaveCMPoolTransferInstruction", Slip<modCMPoolTransferInstruction>(2101))[0]);
            Assert.Equal("Used", Tab("getPoolToPoolBOIDList", Slip<modPoolToPoolInstruction>(2101)).Rows[0]["CSTATUS"]);
            Assert.Equal("T1 Broking", Tab("getCMPoolInstDetailBPId", "T1CM0001", "CM").Rows[0]["CBPNAME"]);
            T("SavePoolToPoolInstruction", Slip<modPoolToPoolInstruction>(2102));
            Assert.Equal(B, Tab("getPoolToPoolInst", 2102L, A).Rows[0]["CCOUNTERBOID"]);
            var oPayIn = Slip<Model.Settings.modPayInInstruction>(2103);
            oPayIn.CCMBPID = "T1CM0001";
            T("SavePayinInst", oPayIn, Action.Add);
            object[] vSlip = T("getSerialNoDetail", 2104L, "T1", Action.Add, "", "T1");
            Assert.Equal("T1CM0001", vSlip[1]);
            Assert.Equal("Unused", vSlip[2]);
            oPayIn.NSLIPNO = 2104;
            Assert.Equal("InterSettlement instructions need CTARGETSETTLEMENTNO", Refusal("SaveInterSettelment", oPayIn, Action.Add));
            oPayIn.CTARGETSETTLEMENTNO = "T1S2";
            T("SaveInterSettelment", oPayIn, Action.Add);
            Assert.Equal("T1S2", Tab("getIntersettlement", 2104L, A).Rows[0]["CTARGETSETTLEMENTNO"]);
            Assert.Equal(InstructionType.PayIn, (InstructionType)(long)Tab("getPayInInst", 2103L, A).Rows[0]["NINSTRUCTIONTYPE"]);
            Assert.Equal(3, Tab("GetExchangeSegmentList").Rows.Count);
        }
    }
}
