/*
 * Appends timestamped lines to a log file under the user's local application data. All writes are
 * serialised on one lock, so concurrent callers never interleave within the file. Start creates
 * the folder and writes a blank line to separate runs. Each Log call opens the file, appends and
 * closes it.
 */
using System;
using System.IO;

namespace SyroFen.CytaVik.Services
{
    class Logger
    {
        /// <summary>
        /// The CytaVik folder is created only by Start, so Log fails if it runs before Start on a
        /// machine where the folder does not exist yet.
        /// </summary>
        public readonly static string Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CytaVik/log.txt");

        /// <summary>
        /// Shared by Start and every Log overload, so at most one writer holds the file at a time.
        /// </summary>
        private static object locker = new object();

        public static void Start()
        {
            lock (locker)
            {
                var path = System.IO.Path.GetDirectoryName(Path);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                using (var file = new StreamWriter(Path, true))
                {
                    file.WriteLine();
                    file.Close();
                }
            }
        }

        public static void Log(string message)
        {
            lock (locker)
            {
                using (var file = new StreamWriter(Path, true))
                {
                    // Timestamps use local time with millisecond precision.
                    file.WriteLine("[{0}] {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), message);
                    file.Close();
                }
            }
        }

        public static void Log(string format, params object[] args)
        {
            lock (locker)
            {
                using (var file = new StreamWriter(Path, true))
                {
                    // The message is formatted inside the lock; placeholders that do not match
                    // args make String.Format throw to the caller.
                    file.WriteLine("[{0}] {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), String.Format(format, args));
                    file.Close();
                }
            }
        }

        public static void Log(Exception exception)
        {
            // Writes the full exception text, which includes the stack trace and any inner
            // exceptions.
            Log(exception.ToString());
        }
    }
}
