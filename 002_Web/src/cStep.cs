using System;
using System.Diagnostics;
using System.Text;
using System.IO;

namespace Web
{
    // Provides tools to profile time execution inside parts of the code
    // Used mostly for manual debugging.
    public class Profiler
    {
        // Create a step to be profiled.
        // Call via using(Profiler.Step("Description")) { normal code }
        // Can be nested to create a context which then can be used to understand exactly where the problem lies.
        public static cStep Step(string text)
        {
            // CurrentLevel is passed by ref, so the step's constructor increments the shared
            // static depth itself. All state here is static and shared by every thread.
            return new cStep(text, ref CurrentLevel);
        }

        // Track where the step is currently being profiled.
        private static int CurrentLevel = 0;

        // Initialize a stopwatch to track time
        private static Stopwatch Time = new Stopwatch();

        // Saves a log as the profiled step is executed.
        private static void Log(string content)
        {
            // Text builds up in memory and reaches disk only when the outermost step ends.
            sbLog.AppendLine(content);
        }

        // Appends all that was logged to a text file.
        private static void SaveLog()
        {
            // Appends to profilelog.txt in the application base folder. The file is created if it
            // does not exist.
            using (StreamWriter writer = new StreamWriter($@"{AppDomain.CurrentDomain.BaseDirectory}profilelog.txt", true))
            {
                writer.WriteLine(sbLog.ToString());
            }

            sbLog.Clear();
        }

        // Holds the log that is being built.
        private static StringBuilder sbLog = new StringBuilder();


        // Actual profilable step.
        public class cStep : IDisposable
        {
            // Holds what level is this step.
            private int level;

            // Holds what this step is.
            private string text;
            
            // Tracks when this step started, used when the step ends to define the log time of the step.
            private TimeSpan stepStartTime;
            
            /// <summary>
            /// Steps must be disposed in the reverse order they were created. Each one decrements
            /// the shared level, and the file is written only when the level returns to 0.
            /// </summary>
            public cStep(string Text, ref int CurrentLevel)
            {
                if (CurrentLevel == 0) // This is the first step. Create an empty space in the log and print beginning time.
                {
                    Profiler.Log($"{Environment.NewLine}------------ {DateTime.Now:yyyy/MM/dd HH:mm:ss:fffffff}");
                    // The stopwatch is started again but never reset, so Elapsed keeps growing
                    // from earlier runs. Step durations stay correct because they are differences
                    // of Elapsed.
                    Profiler.Time.Start();
                }

                this.stepStartTime = Profiler.Time.Elapsed;

                this.level = CurrentLevel;
                this.text = Text;

                // Each nesting level indents by one space, so an inner step's lines sit one column
                // to the right of its parent.
                Profiler.Log($"{new String(' ', CurrentLevel)}{this.text} - Start");

                CurrentLevel++;
            }

            /* Called when the routine should cease the log */
            public void Dispose()
            {
                // Decrementing first lets the End line use the same indent as this step's Start
                // line.
                Profiler.CurrentLevel--;

                Profiler.Log($"{new String(' ', Profiler.CurrentLevel)}{this.text} - End ({(Profiler.Time.Elapsed - this.stepStartTime).TotalMilliseconds}ms)");

                if (Profiler.CurrentLevel == 0) // This is the last step. Stop the timer and save the log.
                {
                    Profiler.Time.Stop();
                    Profiler.SaveLog();
                }
            }
        }
    }
}
