using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System;

namespace MiraVik.Configuration
{
    /// <summary>
    /// Compares reports by every public property through reflection.
    /// </summary>
    public class ReportComparer : IEqualityComparer<Report>
    {
        #region Implementation of IEqualityComparer<Report>

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        /// <param name="x">The first object of type <see cref="Report"/> to compare.</param><param name="y">The second object of type <see cref="Report"/> to compare.</param>
        public bool Equals(Report x, Report y)
        {
            // A null x gives false even when y is also null. A null y throws from GetValue.
            return x != null && x.GetType().GetProperties().All(field => object.Equals(field.GetValue(x), field.GetValue(y)));
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> for which a hash code is to be returned.</param><exception cref="T:System.ArgumentNullException"><paramref name="obj"/> is null.</exception>
        public int GetHashCode(Report obj)
        {
            // The hash comes from the compared properties, so equal copies hash alike.
            return obj.GetType().GetProperties().Aggregate(17, (hash, field) => unchecked(hash * 31 + (field.GetValue(obj)?.GetHashCode() ?? 0)));
        }

        #endregion
    }

    /// <summary>
    /// Reflection compare over all public properties, including the computed ModuleType.
    /// </summary>
    public class ModuleComparer : IEqualityComparer<Module>
    {
        #region Implementation of IEqualityComparer<Module>

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        /// <param name="x">The first object of type <see cref="Module"/> to compare.</param><param name="y">The second object of type <see cref="Module"/> to compare.</param>
        public bool Equals(Module x, Module y)
        {
            // Calls Equals on x's value, which is safe because every Module getter maps null to a
            // default. A null y throws.
            return x != null && x.GetType().GetProperties().All(field => field.GetValue(x).Equals(field.GetValue(y)));
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        /// <param name="obj">The <see cref="Module"/> for which a hash code is to be returned.</param><exception cref="T:System.ArgumentNullException"><paramref name="obj"/> is null.</exception>
        public int GetHashCode(Module obj)
        {
            // From the compared properties, as for reports, so it agrees with Equals for copies.
            return obj.GetType().GetProperties().Aggregate(17, (hash, field) => unchecked(hash * 31 + (field.GetValue(obj)?.GetHashCode() ?? 0)));
        }

        #endregion
    }
}
