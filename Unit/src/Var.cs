using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Unit
{
    /// <summary>	A variant processor. </summary>
    public static class Var
    {
        /// <summary>
        /// Matches the shape of the framework TryParse methods, so int.TryParse and similar can be
        /// passed directly.
        /// </summary>
        public delegate bool TryParseHandler<T>(string input, out T result);

        /// <summary>	Maximums the given items. </summary>
        /// <typeparam name="T">	Generic type parameter. </typeparam>
        /// <typeparam name="U">	Generic type parameter. </typeparam>
        /// <param name="items">		The items. </param>
        /// <param name="selector"> 	The selector. </param>
        /// <param name="condition">	The condition. </param>
        /// <returns>	A U. </returns>
        public static U Max<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition) where U : IComparable<U>
        {
            U result = default(U);
            U temp = default(U);

            if (selector == null || condition == null)
                throw new ArgumentException("selector and condition may not be null.");

            int i = 0;

            foreach (var item in items)
            {
                // The first passing item seeds result; i counts from there. An empty sequence, or
                // one where nothing passes, returns default(U).
                if (i == 0)
                {
                    temp = selector(item);

                    if (condition(temp))
                    {
                        result = temp;
                        i++;
                    }
                }
                else
                {
                    temp = selector(item);

                    if (condition(temp) && temp.CompareTo(result) > 0)
                    {
                        result = temp;
                    }

                    i++;
                }
            }

            return result;
        }

        /// <summary>	Minimums the given items. </summary>
        /// <typeparam name="T">	Generic type parameter. </typeparam>
        /// <typeparam name="U">	Generic type parameter. </typeparam>
        /// <param name="items">		The items. </param>
        /// <param name="selector"> 	The selector. </param>
        /// <param name="condition">	The condition. </param>
        /// <returns>	A U. </returns>
        public static U Min<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition) where U : IComparable<U>
        {
            U result = default(U);
            U temp = default(U);

            if (selector == null || condition == null)
                throw new ArgumentException("selector and condition may not be null.");

            int i = 0;

            foreach (var item in items)
            {
                // The first passing item seeds result; i counts from there. An empty sequence, or
                // one where nothing passes, returns default(U).
                if (i == 0)
                {
                    temp = selector(item);

                    if (condition(temp))
                    {
                        result = temp;
                        i++;
                    }
                }
                else
                {
                    temp = selector(item);

                    if (condition(temp) && temp.CompareTo(result) < 0)
                    {
                        result = temp;
                    }

                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// Parses a hex string and returns a byte array.
        /// </summary>
        /// <param name="hex">   The hex. </param>
        /// <returns>   The HTOB. </returns>
        public static byte[] HextoByte (string hex)
        {
            // Odd-length input returns null rather than throwing. An empty string gives an empty
            // array.
            if (hex.Length%2 != 0)
            {
                return null;
            }

            // Each pair of hex characters becomes one byte, case-insensitive. Example: "0A1f"
            // gives { 0x0A, 0x1F }. A non-hex pair makes Convert.ToByte throw a FormatException.
            byte[] btArray = new byte[hex.Length/2];

            for (int i = 0, j = 0; i < hex.Length; i = i + 2, j++)
            {
                btArray[j] = Convert.ToByte(hex.Substring(i, 2), 16);
            }

            return btArray;
        }

        /// <summary>
        /// Basic parser to turn an object into an enum.
        /// </summary>
        /// <typeparam name="T">    Generic type parameter. </typeparam>
        /// <param name="n">    value to convert to enum. </param>
        /// <returns>   Parsed Enumeration value. </returns>
        public static T Eval<T>(object n) where T : struct, IConvertible
        {
            return Eval<T>(n, default(T));
        }
        /// <summary>
        /// Basic parser to turn an object into an enum.
        /// </summary>
        /// <typeparam name="T">    Generic type parameter. </typeparam>
        /// <param name="n">    value to convert to enum. </param>
        /// <param name="errValue"> error value to return if there is a problem. </param>
        /// <returns>   Parsed Enumeration value. </returns>
        public static T Eval<T> (object n, T errValue) where T : struct, IConvertible
        {
            T value = errValue;

            if (n == null)
                return value;

            try
            {
                if(n is int)
                {
                    // A boxed int is unboxed straight to T. This succeeds only when T's underlying
                    // type is int. Otherwise the InvalidCastException is swallowed and errValue is
                    // returned.
                    value = (T)n;
                }
                else
                {
                    string input;
                    // XmlAttribute derives from XmlNode, so it must be tested first for its Value
                    // to be used instead of InnerText.
                    if (n is XmlNode)
                    {
                        if (n is XmlAttribute)
                        {
                            input = (n as XmlAttribute).Value;
                        }
                        else
                        {
                            input = (n as XmlNode).InnerText;
                        }
                    }
                    else if (n is string)
                    {
                        input = (n as string);
                    }
                    else
                    {
                        input = n.ToString();
                    }

                    // Enum.Parse accepts a member name or a numeric string and is case-sensitive.
                    // Any failure falls through to the empty catch and errValue is returned.
                    value = (T)Enum.Parse(typeof(T), input);
                }
            }
            catch (Exception)
            {
            }

            return value;
        }

        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n) where T : struct
        {
            return Nval<T>(n, null);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n, string formatString) where T : struct
        {
            return Nval<T>(n, formatString, null);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, formatString, format, null);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n, string formatString, IFormatProvider format, object styles) where T : struct
        {
            return Nval<T>(n, default(T), formatString, format, styles);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n, T errValue) where T : struct
        {
            return Nval<T>(n, errValue, null);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n, T errValue, string formatString) where T : struct
        {
            return Nval<T>(n, errValue, formatString, null);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, errValue, formatString, format, null);
        }
        /// <summary>
        /// A parser to convert values to generic types if they implement the default parse method
        /// </summary>
        [Obsolete("Please use the Parse method which is much more efficient than this function.", false)]
        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format, object styles) where T : struct
        {
            // All Nval overloads end here. Example: Nval<int>("42") calls int.TryParse("42", out
            // x) and returns 42. Nval<int>("abc", -1) returns -1. A null input returns errValue
            // without any lookup.
            T value = errValue;
            if (n != null)
            {
                var type = typeof(T);
                try
                {
                    MethodInfo mi;
                    string methodname = "TryParse";
                    string input;
                    if (n is string)
                    {
                        input = (string)n;
                    }
                    else if (n is XmlNode)
                    {
                        if (n is XmlAttribute)
                            input = (n as XmlAttribute).Value;
                        else
                            input = (n as XmlNode).InnerText;
                    }
                    else
                    {
                        input = n.ToString();
                    }
                    object[] args;
                    // When no format string, provider or styles are given, the plain
                    // TryParse(string, out T) overload is looked up. Otherwise defaults are filled
                    // in so the longer overloads can be matched by exact parameter types.
                    if (!string.IsNullOrEmpty(formatString) || format != null || styles != null)
                    {
                        Type stylestype;

                        if (typeof(T) == typeof(DateTime))
                        {
                            if (styles == null)
                            {
                                stylestype = typeof(DateTimeStyles);
                                styles = DateTimeStyles.AllowWhiteSpaces;
                            }
                            else
                            {
                                // A caller-supplied styles value is matched by its runtime type.
                                // If that enum type is not the one the TryParse overload expects,
                                // GetMethod finds nothing and errValue is returned.
                                stylestype = styles.GetType();
                            }

                            if (format == null)
                            {
                                format = CultureInfo.InvariantCulture.DateTimeFormat;
                            }
                        }
                        else
                        {
                            if (styles == null)
                            {
                                stylestype = typeof(NumberStyles);
                                // Default number styles when a provider or format is given:
                                // whitespace, trailing sign, decimal point and currency symbol are
                                // accepted, always with the invariant number format unless a
                                // provider is passed.
                                styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol;
                            }
                            else
                            {
                                stylestype = styles.GetType();
                            }

                            if (format == null)
                            {
                                format = CultureInfo.InvariantCulture.NumberFormat;
                            }
                        }


                        if (formatString != null)
                        {
                            methodname = "TryParseExact";
                            // Only types that declare TryParseExact with this exact signature
                            // match, such as DateTime. For int and other numeric types mi is null,
                            // so any format string makes the call return errValue.
                            mi = type.GetMethod(methodname, new Type[] { typeof(string), typeof(string), typeof(IFormatProvider), stylestype, type.MakeByRefType() });
                            args = new object[] { input, formatString, format, styles, value };
                        }
                        else if (typeof(T) == typeof(DateTime))
                        {
                            mi = type.GetMethod(methodname, new Type[] { typeof(string), typeof(IFormatProvider), stylestype, type.MakeByRefType() });
                            args = new object[] { input, format, styles, value };
                        }
                        else
                        {
                            // Numeric TryParse takes the styles before the provider.
                            mi = type.GetMethod(methodname, new Type[] { typeof(string), stylestype, typeof(IFormatProvider), type.MakeByRefType() });
                            args = new object[] { input, styles, format, value };
                        }

                    }
                    else
                    {
                        mi = type.GetMethod(methodname, new Type[] { typeof(string), type.MakeByRefType() });
                        args = new object[] { input, value };
                    }

                    if (mi != null && (bool)mi.Invoke(null, args))
                    {
                        // Reflection writes the by-ref result back into the argument array, so the
                        // parsed value is always its last element. It is read only on success, so
                        // a failed TryParse leaves errValue.
                        value = (T)args[args.Length - 1];
                    }

                }
                catch (ArgumentException)
                {
                    // do nothing, exception may arise because the value type doesn't support the method signature specified or you provided null arguments.
                }
                catch(AmbiguousMatchException)
                {
                    // An AmbiguousMatchException is not swallowed; it is rethrown as an
                    // ArgumentException naming the type.
                    throw new ArgumentException(string.Format("Value type {0} does not implement TryParse to our liking", typeof(T).Name));
                }
            }

            return value;
        }

        /// <summary>
        /// Returns a default value of type T  if the passed parameter or casting is null
        /// </summary>
        public static T IfNull<T>(object obj)
        {
            return IfNull<T>(obj, default(T));
        }
        /// <summary>
        /// Returns a passed default value of type T  if the passed parameter or casting is null
        /// </summary>
        public static T IfNull<T>(object obj, T def)
        {
            if (obj != null)
            {
                // The cast unboxes or converts by reference only. A value of a different type
                // throws InvalidCastException rather than falling back to def.
                return (T)obj;
            }
            return def;
        }

        /// <summary>
        /// Allows for an anonymous type to be cast to some other usable type.
        /// </summary>
        /// <typeparam name="T">  Generic type parameter. </typeparam>
        /// <param name="obj">  Object to cast. </param>
        /// <param name="type"> Desired type of the object. </param>
        /// <returns>   The cast Generic value. </returns>
        public static T Cast<T>(object obj, T type)
        {
            // The second argument is never read; it only lets the compiler infer T, which makes
            // casting to an anonymous type possible.
            return (T)obj;
        }

        public static bool AssignToIntegerDial(string s, Action<int> valueFn, Func<decimal, bool> isInRangeFn = null, Func<decimal, decimal> manipulateFn = null)
        {
            var assigned = false;

            decimal value;

            // The text is parsed as a decimal with invariant culture and NumberStyles.Number, so
            // "1,250.5" and "-3" are accepted. A null valueFn or unparsable text returns false
            // without calling anything.
            if (valueFn != null && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                try
                {
                    // The range check sees the value before manipulateFn runs, and the cast
                    // truncates toward zero. Example: "1.25" with manipulateFn x => x * 10 gives
                    // 12.5 and assigns 12.
                    if (isInRangeFn == null || isInRangeFn(value))
                    {
                        if (manipulateFn != null)
                            value = manipulateFn(value);

                        valueFn((int)value);
                        assigned = true;
                    }
                }
                catch
                {
                    assigned = false;
                }

            }

            return assigned;
        }

        #region Xml
        /// <summary>
        /// Parses a node from a handler function.
        /// </summary>
        /// <typeparam name="T">  Generic type parameter. </typeparam>
        /// <param name="node">     The node. </param>
        /// <param name="tryParseHandler">       The update handler function. </param>
        /// <param name="errValue"> (Optional) The error value. </param>
        /// <returns>   A T. </returns>
        public static T Parse<T>(XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse<T>(node.InnerText, tryParseHandler, errValue);
        }

        /// <summary>
        /// Parses an attribute from a handler function.
        /// </summary>
        /// <typeparam name="T">  Generic type parameter. </typeparam>
        /// <param name="att">        The null label control. </param>
        /// <param name="tryParseHandler">       The update handler function. </param>
        /// <param name="errValue"> (Optional) The error value. </param>
        /// <returns>   A T. </returns>
        public static T Parse<T>(XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse<T>(att.Value, tryParseHandler, errValue);
        }

        /// <summary>
        /// Parses a label text from a handler function.
        /// </summary>
        /// <typeparam name="T">  Generic type parameter. </typeparam>
        /// <param name="o">          The LabelControl to process. </param>
        /// <param name="tryParseHandler">       The update handler function. </param>
        /// <param name="errValue"> (Optional) The error value. </param>
        /// <param name="fnError">    (Optional) A function to execute on error. </param>
        /// <returns>   A type given from the handler function. </returns>
        public static T Parse<T>(object o, TryParseHandler<T> tryParseHandler, T errValue = default(T), Action fnError = null)
        {
            T value;
            // o must not be null, because ToString is then called on null. A string is used as is
            // and any other object goes through ToString.
            string input = o as string ?? o.ToString();

            // A null tryParseHandler is treated as a failed parse: errValue is returned and
            // fnError still runs.
            if (tryParseHandler != null && tryParseHandler(input, out value))
            {
                return value;
            }
            else
            {
                value = errValue;
                if (fnError != null)
                    fnError();

                return value;
            }
        }
        #endregion

        #region String Processing Helpers
        /// <summary>
        /// Parses a base label text item. 
        /// </summary>
        /// <param name="node">        The node to parse. </param>
        /// <param name="format">       Describes the format to use. </param>
        /// <param name="errValue">     (Optional) the value used if an error is encountered </param>
        /// <returns>   A DateTime. </returns>
        public static DateTime ParseDateTimeFromFormat(XmlNode node, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(node.InnerText, format, errValue);
        }

        /// <summary>
        /// Parses a base label text item. 
        /// </summary>
        /// <param name="att">        The attribute to parse. </param>
        /// <param name="format">       Describes the format to use. </param>
        /// <param name="errValue">     (Optional) the value used if an error is encountered </param>
        /// <returns>   A DateTime. </returns>
        public static DateTime ParseDateTimeFromFormat(XmlAttribute att, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(att.Value, format, errValue);
        }

        /// <summary>
        /// Parses a base label text item. 
        /// </summary>
        /// <param name="o">          The label to parse. </param>
        /// <param name="format">       Describes the format to use. </param>
        /// <param name="errValue">     (Optional) the value used if an error is encountered </param>
        /// <param name="fnError">      (Optional) The function to use on error. </param>
        /// <param name="provider">     (Optional) The format provider to use in conjunction with the format passed. </param>
        /// <param name="styles">       (Optional) The date time styles to accommodate the parsing. </param>
        /// <returns>   A DateTime. </returns>
        public static DateTime ParseDateTimeFromFormat(object o, string format, DateTime errValue = default(DateTime), Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces)
        {
            DateTime value;

            // Without a provider, the invariant date format is used so results do not depend on
            // the thread culture.
            if (provider == null)
                provider = CultureInfo.InvariantCulture.DateTimeFormat;

            // The text must match the format exactly; only the whitespace permitted by styles is
            // tolerated. On failure errValue is returned and fnError runs.
            if(DateTime.TryParseExact(o as string ?? o.ToString(), format, provider, styles, out value))
            {
                return value;
            }
            else
            {
                value = errValue;
                if (fnError != null)
                    fnError();

                return value;
            }
        }
        #endregion
    }
}
