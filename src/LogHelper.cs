/*
 * Sends any object to an NLog logger named after this class, logging exceptions as errors and
 * everything else as info, and also offers a timestamped debug-only trace.
 */
using System;
using System.Diagnostics;

namespace ClassHelper
{
    public static class LogHelper
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// LogError for Exception object or Info
        /// </summary>
        /// <param name="obj"></param>
        public static void Log(this object obj)
        {
            if (obj is Exception ex)
            {
                logger?.Error(ex);
            }
            else
            {
                logger?.Info(obj);
            }
        }

        public static void Info(this object obj)
        {
            logger?.Info(obj);
        }

        public static void LogDebugOnly(this object obj)
        {
            // Debug.WriteLine calls are compiled away when this library is built without the DEBUG
            // symbol.
            System.Diagnostics.Debug.WriteLine($"{DateTime.Now:HH:mm:ss.fff}>> {obj}");
        }
    }
}
