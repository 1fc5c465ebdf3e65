using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using System.Collections;
using System.Globalization;

namespace Modbus.Utility
{
    /// <summary>
    /// Stateless helpers; no method here keeps data between calls.
    /// </summary>
    public static class Var
    {
        /// <summary>
        /// Returns the largest selected value that satisfies condition, or default(U) when items is
        /// empty or nothing matches. A null selector or condition throws ArgumentException before
        /// items is touched; a null items then throws NullReferenceException at the foreach.
        /// </summary>
        public static U Max<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition) where U : IComparable<U>
        {
			U val = default(U); 
			U temp = default(U);

			if(selector == null || condition == null)
			{
				throw new ArgumentException("selector and condition may not be null.");
			}

			int i = 0;
			foreach (var item in items)
			{
				// The first matching item sets val; i counts from there, so later matches must beat
				// a value that matched, not default(U).
				if (i == 0)
				{
					temp = selector(item);
					if(condition(temp))
					{
						val = temp;
						++i;
					}
				}
				else
				{
					temp = selector(item);
					// The strict comparison keeps the earliest of several equal maxima.
					if(condition(temp) && temp.CompareTo(val) > 0)
					{
						val = temp;
					}

					++i;
				}
			}

			return val;
        }

        /// <summary>
        /// Mirror of Max for the smallest matching value, with the same default(U) result for empty
        /// or unmatched input.
        /// </summary>
        public static U Min<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition) where U : IComparable<U>
        {
			U val = default(U);
			U temp = default(U);

			if (selector == null || condition == null)
			{
				throw new ArgumentException("selector and condition may not be null.");
			}

			int i = 0;
			foreach (var item in items)
			{
				if (i == 0)
				{
					temp = selector(item);
					if(condition(temp))
					{
						val = temp;
						++i;
					}
				}
				else
				{
					temp = selector(item);
					// As in Max, later matches are compared with the first match. Equal minima keep
					// the earliest.
					if(condition(temp) && temp.CompareTo(val) < 0)
					{
						val = temp;
					}

					++i;
				}

				
			}

			return val;
        }

        /// <summary>
        /// Turns pairs of hex digits into bytes, e.g. "0A1F" gives { 0x0A, 0x1F }. An empty string
        /// gives an empty array, and a null string throws NullReferenceException.
        /// </summary>
        public static byte[] HextoByte(string hex)
        {
            // Odd length returns null rather than throwing, so callers must check the result for
            // null.
            if (hex.Length % 2 != 0)
                return null;

            byte[] bytes = new byte[hex.Length / 2];

            for (int i = 0, j = 0; i < hex.Length; ++i, ++j)
            {
                // Base 16 accepts upper or lower case digits and throws FormatException on any
                // other character. Nothing here catches it.
                bytes[j] = Convert.ToByte(hex.Substring(i, 2), 16);
                // This second increment makes each pass consume two hex digits while j moves one
                // byte.
                ++i;
            }
            return bytes;
        }

        /// <summary>
        /// Gets an enum value, reporting automatically any errors to the log.
        /// </summary>
        /// <typeparam name="T">Must be an enum type</typeparam>
        /// <param name="n">The value being cast to the enum</param>
        /// <returns>The enum corresponding to the string passed in, else -1 if it is
        /// an invalid entry and/or an exception was thrown.</returns>
        /// <exception cref="ArgumentException">Thrown when the type specified is not an enum.</exception>
        public static T Eval<T>(object n) where T : struct, IConvertible
        {
            // The fallback is default(T), the enum value 0, which need not be a defined member.
            return Eval<T>(n, default(T));
        }

        /// <summary>
        /// Gets an enum value, reporting automatically any errors to the log.
        /// </summary>
        /// <typeparam name="T">Must be an enum type</typeparam>
        /// <param name="n">The value being cast to the enum</param>
        /// <param name="errValue">The value to assign if an exception is thrown.</param>
        /// <returns>The enum corresponding to the string passed in, else </returns>
        /// <exception cref="System.ArgumentException">Thrown when the object (either string representation
        /// of an object or an integer value) doesn't correspond to a valid internal constant value.</exception>
        public static T Eval<T>(object n, T errValue) where T : struct, IConvertible
        {
            // Every failure returns errValue, because the catch below swallows all exceptions.
            // That includes a non-enum T, a failed unboxing and an unknown name.
            T eValue = errValue;

            if (n != null)
            {
                try
                {
                    // Unboxing a boxed int to T only works when T's underlying type is int; other
                    // enums fall to the catch. An int that no member has is still returned as that
                    // number.
                    if (n is int)
                        eValue = (T)n;
                    else
                    {
                        string s;

                        //xml node
                        if (n is XmlNode)
                        {
                            // Attributes give their Value, and other nodes give their InnerText.
                            s = (n is XmlAttribute) ? ((XmlAttribute)n).Value : ((XmlNode)n).InnerText;
                        }
                        else if (n is String)
                        {
                            s = (String)n;
                        }
                        else
                        {
                            s = n.ToString();
                        }

                        // Enum.Parse is case-sensitive and accepts comma-separated names. It also
                        // accepts numeric strings even when no member has that value.
                        eValue = (T)Enum.Parse(typeof(T), s);
                    }
                }
                catch (Exception)
                {
                }
            }

            return eValue;
        }
        // By default returns 0 for the error.
        /// <summary>
        /// Parses the value and attempts to convert it into a Nullable type.
        /// By default, The error value is defaulted to the default value for T.
        /// This function is meant to replace Eval. Try to use TryParse instead, as
        /// it is much more strict on its rules, however Nval can fall back on some
        /// old stuff like casting, or the use of conversion types (Convert.ToType)
        /// to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n"></param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n) where T : struct
        {
            // The overloads below all lead to the five-argument Nval, with errValue defaulting to
            // default(T).
            return Nval<T>(n, null as string);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a T type. By default,
        /// the error value is defaulted to the default value for T. This method
        /// is meant to be used in the case where you want to parse a number from
        /// a string without specifying if we want to use a culture specific
        /// setting for which character is appropriate for the fractional separator
        /// (if its a double or something similar).
        /// 
        /// Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the
        /// use of conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n"></param>
        /// <param name="formatString">Invariant way of specifying if we're interpreting
        /// the input as a date/time object. Using this member will use the InvariantCulture
        /// formatter, which will be the string inputted.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n, String formatString) where T : struct
        {
            return Nval<T>(n, formatString, null as IFormatProvider);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a T type. By default,
        /// the error value is defaulted to the default value for T. This method
        /// is meant to be used in the case where you want to parse a number from
        /// a string without specifying if we want to use a culture specific
        /// setting for which character is appropriate for the fractional separator
        /// (if its a double or something similar).
        /// 
        /// Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the
        /// use of conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n">The value being parsed</param>
        /// <param name="formatString">The required format specifier type of the input for the object to be parsed within.</param>
        /// <param name="format">An IFormatProvider interface to interpret the input string with.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n, String formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, formatString, format, null as object);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a T type. By default,
        /// the error value is defaulted to the default value for T. This method
        /// is meant to be used in the case where you want to parse a number from
        /// a string without specifying if we want to use a culture specific
        /// setting for which character is appropriate for the fractional separator
        /// (if its a double or something similar).
        /// 
        /// Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the
        /// use of conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n">The value being parsed</param>
        /// <param name="formatString">The required format specifier type of the input for the object to be parsed within.</param>
        /// <param name="format">An IFormatProvider interface to interpret the input string with.</param>
        /// <param name="styles">Used by the TryParse member in order to correctly parse the string. Currently used to specify what format the date time object is inputted
        /// as. If left null and T is of type DateTime, DateTimeStyles.AllowWhiteSpaces will be used.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n, String formatString, IFormatProvider format, object styles) where T : struct
        {
            return Nval<T>(n, default(T), formatString, format, styles);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a Nullable type. By default,
        /// the error value is a passed in param. This function is meant to replace
        /// Eval. Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the use of
        /// conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n">The value being parsed</param>
        /// <param name="errValue">The value to fall back to if there are any errors or if the input was an
        /// error value.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n, T errValue) where T : struct
        {
            return Nval<T>(n, errValue, null as String);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a Nullable type. By default,
        /// the error value is a passed in param. This function is meant to replace
        /// Eval. Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the use of
        /// conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n">The value being parsed</param>
        /// <param name="errValue">The value to fall back to if there are any errors or if the input was an
        /// error value.</param>
        /// <param name="formatString">The required format specifier type of the input for the object to be parsed within.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n, T errValue, String formatString) where T : struct
        {
            return Nval<T>(n, errValue, formatString, null as IFormatProvider);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a Nullable type. By default,
        /// the error value is a passed in param. This function is meant to replace
        /// Eval. Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the use of
        /// conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n">The value being parsed</param>
        /// <param name="errValue">The value to fall back to if there are any errors or if the input was an
        /// error value.</param>
        /// <param name="formatString">The required format specifier type of the input for the object to be parsed within.</param>
        /// <param name="format">An IFormatProvider interface to interpret the input string with.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        public static T Nval<T>(object n, T errValue, String formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, errValue, formatString, format, (object)null);
        }

        /// <summary>
        /// Parses the value and attempts to convert it into a Nullable type. By default,
        /// the error value is a passed in param. This function is meant to replace
        /// Eval. Try to use TryParse instead, as it is much more strict on its rules,
        /// however Nval can fall back on some old stuff like casting, or the use of
        /// conversion types (Convert.ToType) to parse a value.
        /// </summary>
        /// <typeparam name="T">Any value type except Nullable<T></typeparam>
        /// <param name="n">The value being parsed</param>
        /// <param name="errValue">The value to fall back to if there are any errors or if the input was an
        /// error value.</param>
        /// <param name="formatString">The required format specifier type of the input for the object to be parsed within.</param>
        /// <param name="format">An IFormatProvider interface to interpret the input string with.</param>
        /// <param name="styles">Used by the TryParse member in order to correctly parse the string. Currently used to specify what format the date time object is inputted
        /// as. If left null and T is of type DateTime, DateTimeStyles.AllowWhiteSpaces will be used.</param>
        /// <returns>First prefference is directly casted value, second preference is
        /// calling TryParse(String, NumberStyles, out val) else T.MinValue not being preferred</returns>
        /// <exception cref="System.OverflowException">Thrown if the number being parsed is
        /// too large to fit within T.</exception>
        /// <example>
        /// var value = Nval<float?>(obj);
        /// </example>
        [Obsolete("Please use the Parse method which is much more efficient than this function.")]
        public static T Nval<T>(object n, T errValue, String formatString, IFormatProvider format, object styles) where T : struct
        {
            // result stays errValue unless the chosen TryParse or TryParseExact returns true. A
            // null n returns errValue without any call.
            T result = errValue;

            if (n != null)
            {
                Type type = typeof(T); // set type

                try
                {
                    string method = "TryParse";
                    System.Reflection.MethodInfo methInfo;
                    object[] param = null;
                    string str;

                    if (n is String)
                    {
                        str = (String)n;
                    }
                    else if (n is XmlNode)
                    {
                        str = ((n is XmlAttribute) ? ((XmlAttribute)n).Value : ((XmlNode)n).InnerText);
                    }
                    else
                    {
                        str = n.ToString();
                    }

                    // Passing any of formatString, format or styles switches to the
                    // invariant-culture path. With none of them, the plain TryParse(string, out T)
                    // runs under the current culture.
                    if (!String.IsNullOrEmpty(formatString) || format != null || styles != null)
                    {
                        // Extract the proper DateTime string given.
                        //if we aren't supplied a format to parse the object with, then we use the 
                        //invariant culture formatter, which is assumed to be the case when we 
                        Type styleType;
                        if (typeof(T) == typeof(DateTime))
                        {
                            if (styles == null)
                            {
                                styleType = typeof(DateTimeStyles);
                                // DateTime defaults are AllowWhiteSpaces and the invariant
                                // DateTimeFormat.
                                styles = DateTimeStyles.AllowWhiteSpaces;
                            }
                            else
                            {
                                // styleType is the runtime type of styles. The styles object must
                                // be the exact enum the target method expects, or no method is
                                // found and errValue is returned.
                                styleType = styles.GetType();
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
                                styleType = typeof(NumberStyles);
                                // A leading sign is not in these default styles, so "5-" parses as
                                // -5 while "-5" returns errValue. Thousands separators are also
                                // excluded, so "1,000" fails.
                                styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol;
                            }
                            else
                            {
                                styleType = styles.GetType();
                            }

                            if (format == null)
                            {
                                format = CultureInfo.InvariantCulture.NumberFormat;
                            }

                        }

                        //Check to see if a format string was specified.
                        if (formatString != null)
                        {
                            // now set the appropriate methodInfo to call TryParseExact
                            method = "TryParseExact";
                            // Only types with a TryParseExact(string, string, IFormatProvider,
                            // style, out T) overload match. For numeric T there is none, so
                            // methInfo is null and errValue is returned.
                            methInfo = type.GetMethod(method, new Type[] { typeof(string), typeof(string), typeof(IFormatProvider), styleType, type.MakeByRefType() });

                            // set the associated parameters object (add all parameters being passed to call the function)
                            param = new object[] { str, formatString, format, styles, result };
                        }
                        else if (typeof(T) == typeof(DateTime))
                        {
                            methInfo = type.GetMethod(method, new Type[] { typeof(string), typeof(IFormatProvider), styleType, type.MakeByRefType() });

                            // set the associated parameters object (add all parameters being passed to call the function)
                            param = new object[] { str, format, styles, result };

                        }
                        else
                        {
                            // Numeric TryParse takes the style before the provider. A type with no
                            // TryParse taking both, such as bool, gets a null methInfo and returns
                            // errValue.
                            methInfo = type.GetMethod(method, new Type[] { typeof(string), styleType, typeof(IFormatProvider), type.MakeByRefType() });
                            param = new object[] { str, styles, format, result };
                        }
                    }
                    else
                    {
                        methInfo = type.GetMethod(method, new Type[] { typeof(string), type.MakeByRefType() });
                        // The last array slot stands in for the out argument. Invoke writes the
                        // parsed value back into it, which is why the result is read from
                        // param[param.Length - 1].
                        param = new object[] { str, result };
                    }

                    // call method
                    if (methInfo != null && (bool)methInfo.Invoke(null, param))
                        result = (T)param[param.Length - 1];
                }
                catch (ArgumentException)
            {
            }
                catch (System.Reflection.AmbiguousMatchException)
                {
                    // Overload Supports TryParse of these overloads, 1) TryParse(s, NumberStyles, FormatProvider, out param)
                    //or 2) TryParse(s, out out)
                    throw new ArgumentException(string.Format("Value type {0} does not implement TryParse to our liking", typeof(T).Name));
                }
            }

            return result;
        }

        public static T IfNull<T>(object obj)
        {
            return IfNull<T>(obj, default(T));
        }

        /// <summary>
        /// Only a null reference yields def. Any other object must unbox or cast to exactly T, or
        /// InvalidCastException is thrown, e.g. a boxed long read as int.
        /// </summary>
        public static T IfNull<T>(object obj, T def)
        {
            if (obj != null)
                return (T)obj;
            return def;
        }

        /// <summary>
        /// The second argument only fixes T through type inference, and its value is never read.
        /// </summary>
        public static T Cast<T>(object obj, T type)
        {
            return ((T)obj);
        }


        /// <summary>
        /// Parses the given string as a decimal number and, if it is in range,
        /// passes it (optionally manipulated) as an integer to valueFn.
        /// Please specify a predicative method for checking if Num is in range.
        /// </summary>
        /// <param name="s">The value being parsed.</param>
        /// <param name="valueFn">The function receiving the parsed value.</param>
        /// <param name="isInRangeFn">A predicative function that takes a decimal, and returns
        /// true if the value is acceptable to input.</param>
        /// <param name="manipulateFn">Optional Manipulation function in case you want to do
        /// anything to your number besides introduce it.</param>
        /// <returns>Whether or not method was successful.</returns>
        public static bool AssignToIntegerDial(String s, Action<int> valueFn,
            Func<Decimal, bool> isInRangeFn = null, Func<Decimal, Decimal> manipulateFn = null)
        {
            Decimal n;
            bool ok = false;

            // Without valueFn nothing is parsed and false is returned.
            if (valueFn != null)
            {
                // Invariant culture with NumberStyles.Number reads "1,234.5" as 1234.5, and a
                // comma is never a decimal separator. A null s fails here and returns false.
                if (Decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out n))
                {
                    try
                    {
                        // The range check sees the parsed value before manipulateFn runs, so the
                        // bounds apply to the input, not to what is passed on.
                        if (isInRangeFn == null || isInRangeFn(n))
                        {
                            if (manipulateFn != null)
                            {
                                n = manipulateFn(n);
                            }

                            // The cast truncates toward zero, so 1234.5 becomes 1234 and -2.9
                            // becomes -2. A value outside int range throws OverflowException,
                            // which the catch turns into false.
                            valueFn((int)n);

                            ok = true;
                        }
                    }
                    catch
                    {
                        // Exceptions from any of the three delegates also end here. valueFn may
                        // already have acted before it threw.
                        ok = false;
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Has the shape of the framework TryParse methods, so a method group such as int.TryParse
        /// can be passed directly.
        /// </summary>
        public delegate bool TryParseHandler<T>(string input, out T result);

        /// <summary>
        /// Parses the inner text of the node with the given handler.
        /// </summary>
        /// <typeparam name="T">Either a regular value type, or a Nullable.</typeparam>
        /// <param name="node">The node which is to be scanned for its contents.</param>
        /// <param name="tryParseHandler">The function to use to parse the value.</param>
        /// <returns>The parsed value, else errValue.</returns>
        public static T Parse<T>(XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            // node must not be null. The object overload does not unwrap XML nodes as Eval and
            // Nval do, so the text is taken out first.
            return Parse<T>((object)node.InnerText, tryParseHandler, errValue, null);
        }

        /// <summary>
        /// Parses the value of the attribute with the given handler.
        /// </summary>
        /// <typeparam name="T">Either a regular value type, or a Nullable.</typeparam>
        /// <param name="att">The attribute which is to be scanned for its contents.</param>
        /// <param name="tryParseHandler">The function to use to parse the value.</param>
        /// <returns>The parsed value, else errValue.</returns>
        public static T Parse<T>(XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse<T>((object)att.Value, tryParseHandler, errValue, null);
        }

        /// <summary>
        /// Parses the string value of the object with the given handler.
        /// </summary>
        /// <typeparam name="T">Either a regular value type, or a Nullable.</typeparam>
        /// <param name="o">The object which is to have its string value parsed. This can either be a string,
        /// or any object which the ToString method can eval to a string.</param>
        /// <param name="tryParseHandler">The function to use to parse the value.</param>
        /// <returns>The parsed value, else errValue.</returns>
        public static T Parse<T>(object o, TryParseHandler<T> tryParseHandler, T errValue = default(T), Action fnError = null)
        {
            T result;

            // A null o throws NullReferenceException here.
            string s = (o as string) ?? o.ToString();

            // A null handler counts as a failed parse: errValue is returned and fnError runs.
            if (tryParseHandler == null || !tryParseHandler(s, out result))
            {
                // On failure this replaces whatever the handler left in result.
                result = errValue;

                if (fnError != null)
                    //Performs some delegate to make a log entry or something.
                    fnError();
		    }

            return result;
        }

        public static DateTime ParseDateTimeFromFormat(XmlNode node, String format, DateTime errValue = default(DateTime))
        {
            // The null provider becomes the invariant DateTimeFormat below, and white space around
            // the text is tolerated.
            return ParseDateTimeFromFormat((object)node.InnerText, format, errValue, null, null, DateTimeStyles.AllowWhiteSpaces);
        }

        public static DateTime ParseDateTimeFromFormat(XmlAttribute att, String format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat((object)att.Value, format, errValue, null, null, DateTimeStyles.AllowWhiteSpaces);
        }

        /// <summary>
        /// Parses o against exactly one format. When the text does not match, it returns errValue
        /// and calls fnError.
        /// </summary>
        public static DateTime ParseDateTimeFromFormat(object o, String format, DateTime errValue = default(DateTime), Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces)
        {
            if (provider == null)
            {
                provider = CultureInfo.InvariantCulture.DateTimeFormat;
            }

            String s = (o as String) ?? o.ToString();
            DateTime result;
            // An invalid combination of styles makes TryParseExact throw ArgumentException, which
            // is not caught here.
            var parsed = DateTime.TryParseExact(s, format, provider, styles, out result);

            if (parsed)
                return result;

            result = errValue;

            if (fnError != null)
                fnError();

            return result;
        }
    }
}
