// Stand-in for Jet's database compactor (JRO): it writes a compacted copy of the source database
// to the target file with SQLite's VACUUM INTO, through the OleDb stand-in.
using System.Data.OleDb;

namespace JRO
{
    public class JetEngineClass
    {
        public void CompactDatabase(string SourceConnection, string DestConnection)
        {
            using (var source = new OleDbConnection(SourceConnection))
            using (var command = new OleDbCommand("VACUUM INTO ?", source))
            {
                source.Open();
                command.Parameters.AddWithValue("@Target", new OleDbConnection(DestConnection).DataSource);
                command.ExecuteNonQuery();
            }
        }
    }
}
