using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;
using ZenbeNia.PD.Data;

namespace ZenraNo.Tests
{
    /// <summary>
    /// 005's SqlCeClient on a copy of the PD.sdf the build makes, in a folder of its own.
    /// </summary>
    public class DataTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "DataTests-" + Guid.NewGuid().ToString("N"));
        readonly SqlCeClient dal = new SqlCeClient();

        public DataTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppSession.Dir, "PD.sdf"), Path.Combine(dir, "PD.sdf"));
            dal.AbsolutePath = dir;
            dal.SqlceDatabaseName = "PD.sdf";
        }

        public void Dispose()
        {
            dal.Dispose();
            Directory.Delete(dir, true);
        }

        void Insert(string sql, string value)
        {
            dal.ParameterList.Clear();
            dal.ParameterList.Add(dal.CreateParam("@v", value));
            dal.ExecuteNonQuery(sql);
        }

        [Fact]
        public void SaveKeepsAWriteAndCloseConnectionWithoutSaveLosesIt()
        {
            Insert("insert into CheckMain(ShopID,CheckID,PositionID) values('S1',@v,'P1')", "saved");
            dal.Save();
            Insert("insert into CheckMain(ShopID,CheckID,PositionID) values('S1',@v,'P1')", "unsaved");
            dal.CloseConnection();

            DataTable rows = dal.ExecuteTable("select CheckID from CheckMain where ShopID='S1'");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("saved", rows.Rows[0][0]);
        }

        [Fact]
        public void CheckDetailTopQueryGivesTheNewestRowsFirst()
        {
            foreach (string bar in new[] { "B1", "B2", "B3" })
                Insert("insert into CheckDetail(ShopID,CheckID,PositionID,GdBar,CheckNum) values('S1','C1','P1',@v,1)", bar);
            dal.Save();
            dal.ParameterList.Clear();

            // The form of CheckDetail.GetSpecifiedCounterRecords.
            string sql = string.Format(@"Select top ({0}) a.GdBar,a.CheckNum,a.ID 
						From checkDetail a where a.ShopID='{1}' 
						And a.CheckID='{2}' and a.PositionID='{3}' order by ID desc", 2, "S1", "C1", "P1");
            List<string> bars = new List<string>();
            dal.ExecuteReader(sql, dr => { while (dr.Read()) bars.Add(dr.GetString(0)); });
            Assert.Equal(new[] { "B3", "B2" }, bars);
        }

        [Fact]
        public void BulkCopyInsertsTypedRowsThatOutliveTheConnection()
        {
            dal.BulkCopy("Select ShopID,CheckID,PositionID,GdBar,CheckNum,GdPrice from CheckDetail", false, (rsSet, rd) =>
            {
                // As FrmImport passes them: every value as text.
                rd.SetValues(new object[] { "S1", "C1", "P1", "B1", "5", "2.50" });
                rsSet.Insert(rd);
                rd.SetValue(3, "B2");
                rsSet.Insert(rd);
            });
            dal.CloseConnection();

            DataTable rows = dal.ExecuteTable("select GdBar,CheckNum,GdPrice,CheckTime from CheckDetail where ShopID='S1' order by GdBar");
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("B2", rows.Rows[1]["GdBar"]);
            Assert.Equal(5, rows.Rows[1]["CheckNum"]);
            Assert.Equal(2.5m, rows.Rows[1]["GdPrice"]);
            Assert.IsType<DateTime>(rows.Rows[1]["CheckTime"]);
        }

        [Fact]
        public void MissingFileIsRefusedAtOpenAndNotCreated()
        {
            dal.SqlceDatabaseName = "PDSP.sdf";
            Assert.Throws<SqlCeException>(() => dal.Open());
            Assert.False(File.Exists(Path.Combine(dir, "PDSP.sdf")));
        }

        [Fact]
        public void DamagedFileIsRefusedUntilRepairedAndAFileWithNoReadableTableStaysRefused()
        {
            Insert("insert into GdInfo(GdBarCode,GdCode,GdName) values(@v,'C1','N1')", "690001");
            dal.Save();
            long page = Convert.ToInt64(dal.ExecuteScalar("select rootpage from sqlite_master where name='Index1GdInfo0000111987'"));
            long size = Convert.ToInt64(dal.ExecuteScalar("PRAGMA page_size"));
            dal.CloseConnection();
            string file = Path.Combine(dir, "PD.sdf");
            Overwrite(file, (page - 1) * size);

            Assert.False(dal.TestConnection());
            new SqlCeEngine().Repair(dal.ConnectionString, RepairOption.RecoverCorruptedRows);
            Assert.True(dal.TestConnection());
            Assert.Equal("N1", dal.ExecuteScalar("select GdName from GdInfo where GdBarCode='690001'"));
            dal.CloseConnection();

            Overwrite(file, 0);
            Assert.Throws<SqlCeException>(() => new SqlCeEngine().Repair(dal.ConnectionString, RepairOption.RecoverCorruptedRows));
            Assert.False(dal.TestConnection());
        }

        static void Overwrite(string file, long offset)
        {
            using (FileStream fs = File.OpenWrite(file))
            {
                fs.Position = offset;
                fs.Write(new byte[100], 0, 100);
            }
        }
    }
}
