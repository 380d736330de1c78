/*
 * Starts the repository's programs under mono with all three streams redirected, runs them to
 * completion, waits for a marker line, captures in-process console output and stops started
 * processes. Root is found once, by walking up from the test binaries to the folder holding the
 * solution file, and Exe builds bin/Debug paths under it. A Process returned by Start belongs to
 * the caller, who should end it with Stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ProofsAndAlgorithms.Tests
{
    /// <summary>Starts a program of the repository under mono, as a user does.</summary>
    public static class ProgramRunner
    {
        /// <summary>
        /// Computed once, when the type is first used, so every test shares the same root.
        /// </summary>
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "ProofsAndAlgorithms.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>The exe under folder/bin/Debug.</summary>
        public static string Exe(string folder, string exe) => Path.Combine(Root, folder, "bin", "Debug", exe);

        public static Process Start(string exePath, string args = "", string workDir = null)
        {
            // Only the exe path is quoted, so a path with spaces survives; args are appended raw,
            // and callers must quote their own arguments.
            var info = new ProcessStartInfo("mono", "--debug \"" + exePath + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = workDir ?? Path.GetDirectoryName(exePath),
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The child writes UTF-8, which matches the StandardOutputEncoding set above, so
            // non-ASCII output such as Chinese log text decodes correctly.
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            return Process.Start(info);
        }

        /// <summary>Starts a system program whose output is read and dropped.</summary>
        public static Process StartQuiet(string file, string args, string workDir = null)
        {
            var p = Process.Start(new ProcessStartInfo(file, args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = workDir ?? "",
            });
            // Both streams are drained and discarded, so a chatty process never blocks on a full
            // pipe.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        /// <summary>Runs the program with the given input to its end; returns its output.</summary>
        public static string Run(string exePath, string input = "", string args = "", int timeoutMs = 60000)
        {
            using (var p = Start(exePath, args))
            {
                // Reading starts before input is written and before waiting, so neither output
                // pipe can fill and stall the child. The result is all of stdout followed by all
                // of stderr, not interleaved.
                var err = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEndAsync();
                p.StandardInput.Write(input);
                // Closing stdin gives the program end-of-input, even when input is empty.
                p.StandardInput.Close();
                if (!p.WaitForExit(timeoutMs)) { p.Kill(); throw new TimeoutException(exePath); }
                return output.Result + err.Result;
            }
        }

        /// <summary>Reads lines until one contains the text; throws if the program ends first.</summary>
        public static string WaitFor(Process p, string text)
        {
            var seen = new StringBuilder();
            string line;
            // ReadLine blocks until a line arrives and returns null once the program has closed
            // its output.
            while ((line = p.StandardOutput.ReadLine()) != null)
            {
                seen.AppendLine(line);
                if (line.Contains(text)) return seen.ToString();
            }
            // Stderr is read only on failure, so the message shows every stdout line seen plus
            // whatever the program reported.
            throw new InvalidOperationException("ended before '" + text + "': " + seen + p.StandardError.ReadToEnd());
        }

        /// <summary>Runs the action in this process and returns what it wrote to the console.</summary>
        public static string Capture(Action action)
        {
            // Console.SetOut is process-wide, which is why the tests that use Capture share the
            // "Console" collection; the finally block restores the writer even when the action
            // throws.
            var saved = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { action(); } finally { Console.SetOut(saved); }
            return output.ToString();
        }

        public static void Stop(Process p)
        {
            // WaitForExit after Kill makes sure the process is gone before Dispose releases its
            // handle.
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
            p.Dispose();
        }
    }
}
