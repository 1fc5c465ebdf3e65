/*
 * Turns loosely typed input such as strings, XML nodes and attributes, and boxed values into typed
 * values, returning a fallback instead of throwing. Parse and ParseDateTimeFromFormat run a
 * caller-supplied TryParse delegate or DateTime.TryParseExact and can call an error callback. Nval
 * finds a type's TryParse through reflection, and Eval converts to enums. The chains of Nval and
 * Eval overloads only fill in defaults and forward to the fullest overload. Filtered Max/Min, hex
 * decoding and an integer assignment helper complete the set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace UnitDiscovery2.Utility
{
    public static class Var
    {
		/// <summary>
		/// Returns the largest selected value among items that meet the condition. The first item
		/// that meets it is taken without comparison; i counts from there, so later items are
		/// compared against a value that qualified.
		/// Returns default(U) for empty items or when nothing qualifies. Throws ArgumentException
		/// when either delegate is null.
		/// </summary>
		public static U Max<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition) where U : IComparable<U> {
			U max = default(U);
			U next = default(U);
			if (selector == null || condition == null)
				throw new ArgumentException("selector and condition may not be null.");
			int i = 0;
			foreach (T item in items) {
				// i stays 0 until some item qualifies, so leading items that fail the condition
				// are skipped; after that every item takes the else branch. Example: values 5, 2,
				// 9 with condition v < 6 give 5 as the seed, 2 loses the comparison, 9 fails the
				// condition, so the result is 5.
				if (i == 0) {
					next = selector(item);					
					if (condition(next)) {
						max = next;
						i++;
					}
				} else {
					next = selector(item);
					if (condition(next) && next.CompareTo(max) > 0)
						max = next;					
					i++;
				}
			}
			return max;
		}
		/// <summary>
		/// Mirror of Max: the first qualifying value seeds min, and later qualifying values replace
		/// it only when smaller. Example: values 7, 3, 4 with condition v &gt; 3 give 7, then 3 is
		/// rejected, then 4 is smaller, so the result is 4.
		/// </summary>
		public static U Min<T, U>(IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition) where U : IComparable<U> {
			U min = default(U);
			U next = default(U);
			if (selector == null || condition == null)
				throw new ArgumentException("selector and condition may not be null.");
			int i = 0;
			foreach (T item in items) {
				if (i == 0) {
					next = selector(item);					
					if (condition(next)) {
						min = next;
						i++;
					}
				} else {
					next = selector(item);
					if (condition(next) && next.CompareTo(min) < 0)
						min = next;					
					i++;
				}
			}
			return min;
		}
        public static byte[] HextoByte(string hex)
        {          
            // An odd-length string returns null instead of throwing; an empty string gives an
            // empty array.
            if (hex.Length % 2 != 0) return null;            
            byte[] arr = new byte[hex.Length >> 1];
            int i = 0, k = 0;            
            while (i < hex.Length)
            {
                // The i++ inside Substring plus the one below move two characters per byte while k
                // moves one. Example: "0AFF" reads "0A" and then "FF", giving 0x0A, 0xFF. A
                // non-hex pair makes Convert.ToByte throw a FormatException.
                arr[k] = Convert.ToByte(hex.Substring(i++, 2), 16);
                i++;
                k++;
            }
            return arr;
        }
        
        public static T Eval<T>(object n) where T : struct, IConvertible
        {
            return Eval<T>(n, default(T));
        }

        public static T Eval<T>(object n, T errValue) where T : struct, IConvertible
        {
			T t = errValue;
            if (n != null) {
                try {
                    // A boxed int is unboxed straight to T. That works for int or an int-backed
                    // enum; any other T throws InvalidCastException, and the empty catch turns it
                    // into errValue.
                    if (n is int) {
                        t = (T)n;
                    } else { 
						// Other input is first reduced to text: an attribute's value, a node's
						// inner text, the string itself, or ToString(). Enum.Parse is then
						// case-sensitive and accepts names, comma-joined names or numbers. For a T
						// that is not an enum it throws ArgumentException, so the result is
						// errValue.
						string s = n is XmlNode ? (n is XmlAttribute ? ((XmlAttribute)n).Value : ((XmlNode)n).InnerText) : (n is string ? (string)n : n.ToString());   
                        t = (T)Enum.Parse(typeof(T), s);
                    }
                } catch (Exception) {}
            }
			return t;
        }        
        
        public static T Nval<T>(object n) where T : struct
        {
            return Nval<T>(n, null);
        }
        
        public static T Nval<T>(object n, string formatString) where T : struct
        {
            return Nval<T>(n, formatString, null);
        }
        
        public static T Nval<T>(object n, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, formatString, format, null);
        }
        
        public static T Nval<T>(object n, string formatString, IFormatProvider format, object styles) where T : struct
        {
            return Nval<T>(n, default(T), formatString, format, styles);
        }

        public static T Nval<T>(object n, T errValue) where T : struct
        {
            return Nval<T>(n, errValue, null);
        }

        public static T Nval<T>(object n, T errValue, string formatString) where T : struct
        {
            return Nval<T>(n, errValue, formatString, null);
        }

        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format) where T : struct
        {
            return Nval<T>(n, errValue, formatString, format, null);
        }
        
        [Obsolete("Please use the Parse method which is much more efficient than this function.")]
        public static T Nval<T>(object n, T errValue, string formatString, IFormatProvider format, object styles) where T : struct
        {
			T t = errValue;
            if (n != null) {
                Type type = typeof(T);
                
                try {
                    MethodInfo mi;
                    string method = "TryParse";
                    string input;
                    if (n is string) {
                        input = (string)n;
                    } else {
                        input = n is XmlNode ? (n is XmlAttribute ? ((XmlAttribute)n).Value : ((XmlNode)n).InnerText) : n.ToString();
                    }
                    
                    object[] args;
                    // The culture-aware overloads are chosen only when a format string, provider
                    // or styles value is supplied. Otherwise the plain TryParse(string, out T)
                    // runs, which uses the current culture.
                    if (!string.IsNullOrEmpty(formatString) || format != null || styles != null) {
                        Type stylesType;
                        if (typeof(T) == typeof(DateTime)) {
                            if (styles == null) {
                                stylesType = typeof(DateTimeStyles);
                                styles = DateTimeStyles.AllowWhiteSpaces; 
                            } else {
                                stylesType = styles.GetType();
                            }
                            if (format == null) {
                                format = DateTimeFormatInfo.InvariantInfo;
                            }
                        } else {
                            if (styles == null) {
                                stylesType = typeof(NumberStyles);
                                // These default numeric styles allow surrounding whitespace, a
                                // trailing sign, a decimal point and a currency symbol, but no
                                // leading sign or group separators. So "5-" parses but "-5" fails,
                                // and an integral T rejects "12.5" while accepting "12.0".
                                styles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol; 
                            } else {
                                stylesType = styles.GetType();                                
                            }
                            if (format == null) {
                                format = NumberFormatInfo.InvariantInfo;
                            } 
                        }
                        if (formatString != null) {
                            method = "TryParseExact";
                            // GetMethod needs an exact signature match. A type without that
                            // overload, such as int for TryParseExact, yields null here, and the
                            // result stays errValue.
                            mi = type.GetMethod(method, new[] { typeof(string), typeof(string), typeof(IFormatProvider), stylesType, type.MakeByRefType() });
                            args = new object[] { input, formatString, format, styles, t };
                        } else if (typeof(T) == typeof(DateTime)) {
                            mi = type.GetMethod(method, new[] { typeof(string), typeof(IFormatProvider), stylesType, type.MakeByRefType() });
                            args = new object[] { input, format, styles, t };
                        } else {
                            // Numeric TryParse takes the styles before the provider.
                            mi = type.GetMethod(method, new[] { typeof(string), stylesType, typeof(IFormatProvider), type.MakeByRefType() });
                            args = new object[] { input, styles, format, t };
                        }
                    } else {
                        mi = type.GetMethod(method, new[] { typeof(string), type.MakeByRefType() });
                        args = new object[] { input, t };
                    }

                    // Invoke copies the out argument back into args, so its last slot holds the
                    // parsed value when the call succeeds.
                    if (mi != null && (bool)mi.Invoke(null, args)) {
                        t = (T)args[args.Length - 1];
                    }
                }
                catch (ArgumentException) {}
                catch (AmbiguousMatchException) {
                    throw new ArgumentException(string.Format("Value type {0} does not implement TryParse to our liking", typeof(T).Name));
                }
            }
			return t;
        }

        public static T IfNull<T>(object obj)
        {
            return IfNull(obj, default(T));
        }
        
        /// <summary>
        /// When obj is not a T, the cast throws InvalidCastException, which is not caught here.
        /// </summary>
        public static T IfNull<T>(object obj, T def)
        {
            if (obj != null) {
                return (T)obj;
            }
            return def;
        }

        /// <summary>
        /// The second argument's value is never read; it only lets the compiler infer T, which is
        /// useful when T cannot be named.
        /// </summary>
        public static T Cast<T>(object obj, T type)
        {
            return (T)obj;
        }

        public static bool AssignToIntegerDial(string s, Action<int> valueFn, Func<decimal, bool> isInRangeFn = null, Func<decimal, decimal> manipulateFn = null)
        {
			bool assigned = false;
            decimal value;
            // Input is parsed as invariant NumberStyles.Number, so signs, a decimal point and
            // comma group separators are accepted. Example: "1,234.5" becomes 1234.5.
            if (valueFn != null && decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out value)) {
                try {
                    if (isInRangeFn == null || isInRangeFn(value)) {
                        if (manipulateFn != null) {
                            value = manipulateFn(value);
                        }
                        // The range check sees the raw decimal, and manipulateFn's result is then
                        // truncated toward zero: 12.7 gives 12 and -3.9 gives -3. An
                        // out-of-int-range value throws OverflowException, and that, like any
                        // exception from the callbacks, returns false.
                        valueFn((int)value);
						assigned = true;
                    }
                }
                catch {
					assigned = false;
				}
            }
			return assigned;
        }

        /// <summary>
        /// A delegate to be used by the Var.Parse method defined below.  The 'Parse'
        /// methods in Value types don't have the signature we need but almost all other
        /// methods on value types do so we can wrap them in a delegate in our helper functions
        /// here for convenience.
        /// </summary>
        public delegate bool TryParseHandler<T>(string input, out T result);
        
        /// <returns>The value of the parse function.</returns>
        public static T Parse<T>(XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse(node.InnerText, tryParseHandler, errValue, null);
        }
        
        /// <returns>The value of the parse function.</returns>
        public static T Parse<T>(XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse(att.Value, tryParseHandler, errValue, null);
        }
        
        public static T Parse<T>(object o, TryParseHandler<T> tryParseHandler, T errValue = default(T), Action fnError = null)
        {
            T t;
            // A null o throws NullReferenceException on ToString() before the handler runs;
            // non-strings are parsed from their ToString() text.
            var s = o as string ?? o.ToString();
            // A null handler counts as a failed parse. Example: Parse<int>("abc", int.TryParse, 1)
            // returns 1 and runs fnError if one was given.
            if (tryParseHandler == null || tryParseHandler(s, out t) == false)
            {
                t = errValue;
                if(fnError != null)
                {
                    fnError();
                }
            }            
            return t;
        }

        public static DateTime ParseDateTimeFromFormat(XmlNode node, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(node.InnerText, format, errValue, null, null, DateTimeStyles.AllowWhiteSpaces);
        }

        public static DateTime ParseDateTimeFromFormat(XmlAttribute att, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(att.Value, format, errValue, null, null, DateTimeStyles.AllowWhiteSpaces);
        }

        public static DateTime ParseDateTimeFromFormat(object o, string format, DateTime errValue = default(DateTime), Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces)
        {
            if(provider == null)
            {
                provider = DateTimeFormatInfo.InvariantInfo;
            }

            DateTime t;
            var s = o as string ?? o.ToString();
            // With the default AllowWhiteSpaces style, surrounding spaces are ignored, but the
            // rest of the text must match format exactly under the invariant provider unless
            // another is given.
            if (DateTime.TryParseExact(s, format, provider, styles, out t))
            {
                return t;
            }
            else
            {
                t = errValue;
                if (fnError != null)
                {
                    fnError();
                }
            }
            return t;
        }
    }
}
