/*
 * Raises a decimal to a decimal power by converting both to double for Math.Pow and converting
 * back.
 */
using System;
namespace Talrenia.Common.Helpers
{
    public static class MathT
    {
        public static decimal Pow(decimal x, decimal y)
        {
            // When the double result is NaN, infinite or outside decimal range, such as Pow(-8,
            // 0.5), Convert.ToDecimal throws OverflowException.
            return Convert.ToDecimal(System.Math.Pow(Convert.ToDouble(x), Convert.ToDouble(y)));
        }
    }
}
