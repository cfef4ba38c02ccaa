// Stand-in for a system-wide named Mutex, which Mono keeps per process: a FileStream.Lock
// on a file named after it in the temporary folder, which goes when the process ends.
using System.IO;

namespace ADGoMaster
{
    class Mutex
    {
        FileStream file;

        public Mutex(bool initiallyOwned, string name, out bool createdNew)
        {
            file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".mutex"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                file.Lock(0, 1);
                createdNew = true;
            }
            catch (IOException)
            {
                file.Close();
                createdNew = false;
            }
        }

        public void ReleaseMutex()
        {
            file.Close();
        }
    }
}
