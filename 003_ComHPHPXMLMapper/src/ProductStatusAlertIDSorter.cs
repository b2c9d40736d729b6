/*
 * Orders AlertTableData entries for non-generic sorts by descending priority; arguments of any
 * other type make the casts throw.
 */
using System.Collections;

namespace Com.HP.HPXML.Mapper
{
    public class ProductStatusAlertIDSorter : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            Comparer myComparer = new Comparer(System.Globalization.CultureInfo.CurrentUICulture);
            // Negating the ascending comparison puts higher priority first: comparing 5 with 2
            // gives a positive result, which becomes negative.
            return -1 * (myComparer.Compare(((AlertTableData)x).Priority, ((AlertTableData)y).Priority));
        }

        #endregion
    }
}
