/*
 * Two holder classes of public static uint codes: ActiveCode numbers from 1, TriggerType from 0.
 */
using System;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Project.F7000
{
    public class ActiveCode
    {
        public ActiveCode() { }

        public static uint ExecMacro = 1 ;
        public static uint RTC = 2;
        public static uint DataCopy = 3;
        public static uint RTC2 = 4;
    }

    public class TriggerType
    {
        public TriggerType(){ }

        /// <summary>
        /// Because TriggerType starts at 0, a zero value matches TimerCount here but no ActiveCode.
        /// </summary>
        public static uint TimerCount = 0;
        public static uint Bit_1 = 1;
        public static uint Bit_2 = 2;
        public static uint Bit_3 = 3;
        public static uint DateTime = 4;

    }
}
