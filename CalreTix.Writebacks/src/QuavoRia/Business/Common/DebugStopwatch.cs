/*
 * Times a using block. The constructor starts a Stopwatch unless autoStart is false, and a null
 * name becomes "Time". Dispose stops the watch and writes the name and elapsed time to debug
 * output when a debugger is attached, otherwise to the console.
 */
using System;
using System.Diagnostics;

namespace QuavoRia.Business.Common
{
    public class DebugStopwatch : IDisposable {
        Stopwatch m_stopwatch;
        string m_name;

        public DebugStopwatch(string name = "Time", bool autoStart = true)
        {
            m_stopwatch = new Stopwatch();
            m_name = name ?? "Time";

            if (autoStart)
                Start();
        }

        public void Start() {
            m_stopwatch.Start();
        }

        public TimeSpan Elapsed {
            get {
                return m_stopwatch.Elapsed;
            }
        }

        public void Dispose()
        {
            m_stopwatch.Stop();

            if (Debugger.IsAttached)
                Debug.WriteLine(m_name + " " + Elapsed.ToString());
            else
                Console.WriteLine(m_name + " " + Elapsed.ToString());
        }
    }
}
