/*
 * Kills the running processes with a given name one at a time, and reports how many remain
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ClassHelper
{
    public class ProcessHelper
    {
        public static int CloseProcessByName(string name)
        {
            try
            {
                // A process that Kill fails on is skipped from then on, so the loop ends.
                var skippedIds = new HashSet<int>();
                while (true)
                {
                    Process process = null;
                    try
                    {
                        // The lookup is repeated each round, so instances started in the meantime
                        // are killed as well.
                        process = Process.GetProcessesByName(name)?.FirstOrDefault(p => !skippedIds.Contains(p.Id));
                        if (process == null)
                            break;
                        process.Kill();
                    }
                    catch (Exception ex)
                    {
                        if (process != null)
                            skippedIds.Add(process.Id);
                        Debug.WriteLine(ex);
                        LogHelper.Log(ex);
                    }
                }
                // The count can be above zero when some processes could not be killed or had not
                // yet exited. A result of -1 means the outer block threw.
                return Process.GetProcessesByName(name).Length;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                LogHelper.Log(ex);
            }
            return -1;
        }
    }
}
