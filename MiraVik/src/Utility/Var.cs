/*
 * Static helpers that turn loosely typed values, such as XML node text or attribute values, into
 * typed results, falling back to a given value instead of throwing. Eval maps ints or strings onto
 * enum values, Parse runs any TryParse-shaped delegate, and ParseDateTimeFromFormat runs an exact
 * date parse. The XmlNode and XmlAttribute overloads only pull out the text and forward to the
 * object overload. Max and Min fold a sequence through a selector and count only the values that
 * pass a filter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace MiraVik.Utility
{
    public static class Var
    {
        public static bool IsNullable(Type t)
        {
            // GetUnderlyingType returns null for anything that is not Nullable<T>, so int? gives
            // true while int and string give false.
            return null != Nullable.GetUnderlyingType(t);
        }

        public static T MakeNullable<T>(this IConvertible obj)
        {
            var type = typeof (T);
            var underlyingType = Nullable.GetUnderlyingType(type);
            if (null != underlyingType)
            {
                // For a Nullable<T> target the value is converted to the underlying type, so
                // MakeNullable<int?> on the string "5" yields 5.
                return obj == null ? default(T) : (T) Convert.ChangeType(obj, underlyingType);
            }

            return (T) Convert.ChangeType(obj, type);
        }

        public static TU Max<T, TU>(IEnumerable<T> items, Func<T, TU> selector, Func<TU, bool> condition)
            where TU : IComparable<TU>
        {
            // If the sequence is empty, or no value passes the condition, default(TU) is returned,
            // e.g. 0 for int, which cannot be told apart from a real result of 0.
            var max = default(TU);
            var test = default(TU);

            if (null == selector || null == condition)
            {
                throw new ArgumentException("selector and condition may not be null.");
            }

            var i = 0;
            foreach (var item in items)
            {
                // The first passing value is taken without comparison; i counts from there, so
                // later values must exceed a max that passed.
                if (0 == i)
                {
                    test = selector(item);
                    if (condition(test))
                    {
                        max = test;
                        i++;
                    }
                } else
                {
                    test = selector(item);
                    if (condition(test) && test.CompareTo(max) > 0)
                        max = test;

                    i++;
                }
            }

            return max;
        }

        public static TU Min<T, TU>(IEnumerable<T> items, Func<T, TU> selector, Func<TU, bool> condition)
            where TU : IComparable<TU>
        {
            var min = default(TU);
            var test = default(TU);

            if (null == selector || null == condition)
            {
                throw new ArgumentException("selector and condition may not be null.");
            }

            var i = 0;
            foreach (var item in items)
            {
                // Same scheme as Max: for values 7, 2, 5 with condition x > 3, the 7 becomes min,
                // 2 fails the condition, and 5 is smaller, so 5 is returned.
                if (0 == i)
                {
                    test = selector(item);
                    if (condition(test))
                    {
                        min = test;
                        i++;
                    }
                }
                else
                {
                    test = selector(item);
                    if (condition(test) && test.CompareTo(min) < 0)
                        min = test;

                    i++;
                }
            }

            return min;
        }

        public static T Eval<T>(object n)
            where T : struct, IConvertible
        {
            return Eval(n, default(T));
        }

        public static T Eval<T>(object n, T errValue)
            where T : struct, IConvertible
        {
            var result = errValue;
            if (null != n)
            {
                try
                {
                    // Unboxing a boxed int to T succeeds when T is int or an int-backed enum;
                    // otherwise the cast throws and the catch leaves errValue.
                    if (n is int)
                    {
                        result = (T) n;
                    }
                    else
                    {
                        string str;
                        if (n is XmlNode)
                        {
                            str = n is XmlAttribute
                                      ? ((XmlAttribute) n).Value
                                      : ((XmlNode) n).InnerText;
                        }
                        else if (n is string)
                        {
                            str = (string) n;
                        }
                        else
                        {
                            str = n.ToString();
                        }

                        // Enum.Parse accepts a member name or a numeric string; if T is not an
                        // enum, or the text does not match, it throws and errValue is returned.
                        result = (T) Enum.Parse(typeof (T), str);
                    }
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        public static T IfNull<T>(object obj)
        {
            return IfNull(obj, default(T));
        }

        public static T IfNull<T>(object obj, T def)
        {
            // A non-null obj of the wrong type throws InvalidCastException; only null falls back
            // to def.
            return null == obj ? def : (T)obj;
        }

        public static T Cast<T>(object obj, T type)
        {
            return (T)obj;
        }

        public static T Parse<T>(XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            // These XML overloads pass no error callback, so a failed parse silently yields
            // errValue.
            return Parse(node.InnerText, tryParseHandler, errValue, null);
        }

        public static T Parse<T>(XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default(T))
        {
            return Parse(att.Value, tryParseHandler, errValue, null);
        }

        public static T Parse<T>(this object o, TryParseHandler<T> tryParseHandler, T errValue = default(T), Action fnError = null)
        {
            T result;
            // A null o throws on ToString, because only string inputs skip that call.
            var str = o as string ?? o.ToString();
            // A null handler counts as a failure, so errValue is returned and fnError is called;
            // e.g. "12" with int.TryParse gives 12, while "x" gives errValue.
            if (null == tryParseHandler || !tryParseHandler(str, out result))
            {
                result = errValue;
                fnError?.Invoke();
            }

            return result;
        }

        public static DateTime ParseDateTimeFromFormat(XmlNode node, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(node.InnerText, format, errValue, null);
        }

        public static DateTime ParseDateTimeFromFormat(XmlAttribute att, string format, DateTime errValue = default(DateTime))
        {
            return ParseDateTimeFromFormat(att.Value, format, errValue, null);
        }

        public static DateTime ParseDateTimeFromFormat(object o, string format, DateTime errValue = default(DateTime), Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces)
        {
            // Without a provider the invariant culture is used, so parsing does not depend on the
            // machine's regional settings.
            if (null == provider)
                provider = CultureInfo.InvariantCulture.DateTimeFormat;
            DateTime result;
            var str = o as string ?? o.ToString();
            // The parse is exact: the text must match format apart from surrounding whitespace,
            // which AllowWhiteSpaces permits by default.
            if (DateTime.TryParseExact(str, format, provider, styles, out result))
                return result;

            result = errValue;
            fnError?.Invoke();

            return result;
        }

        /// <summary>
        /// Matches the signature of the framework TryParse methods, so int.TryParse or
        /// DateTime.TryParse can be passed directly.
        /// </summary>
        public delegate bool TryParseHandler<T>(string input, out T result);
    }
}
