/*
 * Exception raised by the data layer, carrying an error number that stays -1 unless the
 * three-argument constructor supplies one.
 */
namespace ZenbeNia.Data.DALayer
{
    using System;

    public sealed class DalyerException : SystemException
    {
        // Fields
        private int number = -1;

        // Methods
        public DalyerException()
        {
        }

        public DalyerException(string msg) : base(msg)
        {
        }

        public DalyerException(string msg, Exception ex) : base(msg, ex)
        {
        }

        public DalyerException(string msg, int errornumber, Exception ex) : base(msg, ex)
        {
            // DataAccess passes the SQL CE native error here; its other failures reach callers
            // with -1.
            this.number = errornumber;
        }

        // Properties
        public int Number
        {
            get
            {
                return this.number;
            }
        }
    }
}
