using System;

namespace Exchanger.Interfaces.Exceptions
{
    /// <summary>
    /// A nonzero return code of the exchanger, or a reply that could not be read.
    /// </summary>
    [Serializable]
    internal class ExchangerException : Exception
    {
        public int Retval { get; private set; }

        public ExchangerException(int retval, string message)
            : base(message)
        {
            Retval = retval;
        }
    }
}
