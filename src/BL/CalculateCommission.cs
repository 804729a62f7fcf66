/*
 * Adds a 0.8% commission to an amount and returns the total, with the commission capped per
 * currency type and floored at 0.01.
 */
using System;
using Exchanger.BO;

namespace Exchanger.BL
{
    static class CalculateCommission
    {
        public static AmountType Calculate(AmountType value, CType cType)
        {
            AmountType maxComm;

            switch (cType)
            {
                case CType.WMZ: maxComm = (AmountType)50m; break;
                case CType.WME: maxComm = (AmountType)50m; break;
                case CType.WMR: maxComm = (AmountType)1500m; break;
                case CType.WMU: maxComm = (AmountType)250m; break;
                case CType.WMB: maxComm = (AmountType)10000m; break;
                case CType.WMY: maxComm = (AmountType)55000m; break;
                case CType.WMG: maxComm = (AmountType)2m; break;

                default: throw new NotSupportedException("cType == " + cType);
            }

            // Example: 10000 WMZ gives 80, capped to 50, returning 10050; 1 gives 0.008, raised to
            // 0.01, returning 1.01; zero or negative input still adds 0.01.
            AmountType comm = (AmountType)(value * 0.008m);
            if (comm > maxComm) { comm = maxComm; }
            if (comm < 0.01m) { comm = (AmountType)0.01m; }

            return (AmountType)(value + comm);
        }
    }
}
