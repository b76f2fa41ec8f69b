/*
 * Declares copying a database file to a backup path, mirroring writes into it between StartBackup
 * and StopBackup, and reading from it.
 */
namespace ZenbeNia.Data.Backup
{
    using ZenbeNia.Data.DALayer;
    
    public interface IBackup
    {
        void CloneDB(string sourceDatabasePath);
        void CloneDB(string sourceDatabasePath, bool overwrite);
        void StartBackup();
        void StopBackup();

        void Reader(string SqlCommand, ReaderDelegateHandler DBReader);

        string CloneConnectionString { get; set; }
        string ClonePath { get; set; }
    }
}
