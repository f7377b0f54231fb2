// The sample database that db/start.sh serves (DSN dNetSample, user dnet) is reachable through
// ODBC. Tests share static state in the library and show forms, so they run one at a time.
using System.Data.Odbc;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SampleDatabaseTests
{
    [Fact]
    public void SampleDsnHoldsTheGaugeData()
    {
        using (var conn = new OdbcConnection("DSN=dNetSample;UID=dnet;PWD=dnetpw"))
        {
            conn.Open();
            var cmd = new OdbcCommand("SELECT COUNT(*), COUNT(DISTINCT WellID) FROM gaugedata", conn);
            using (var r = cmd.ExecuteReader())
            {
                Assert.True(r.Read());
                Assert.Equal(960L, r.GetInt64(0));
                Assert.Equal(4L, r.GetInt64(1));
            }
        }
    }
}
