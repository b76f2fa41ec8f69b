/*
 * Exception type for the data layer that can carry an optional error number alongside the message
 * and inner exception.
 */
using System;

namespace ZenbeNia.PD.Data.DALayer
{
    public sealed class DalyerException : SystemException
    {
        /// <summary>
        /// Stays -1 unless the three-argument constructor supplies a number.
        /// </summary>
        int number = -1;

        public DalyerException() { }

        public DalyerException(string msg)
            : base(msg)
        {
        }

        public DalyerException(string msg, Exception ex)
            : base(msg, ex)
        {
        }

        public DalyerException(string msg, int errornumber, Exception ex)
            : base(msg, ex)
        {
            number = errornumber;
        }

        public int Number
        {
            get { return number; }
        }

    }
}
