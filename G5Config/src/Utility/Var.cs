/*
 * Static helpers that turn loosely typed values, often XML nodes and attributes, into typed
 * results, several of them returning a fallback instead of throwing on bad input. Max and Min scan
 * a sequence for the extreme selected value that passes a filter. Eval turns values into enum-like
 * structs, and IfNull and Cast unbox objects. The XmlNode and XmlAttribute overloads of Parse and
 * ParseDateTimeFromFormat pass their text to an object overload, which returns a caller-supplied
 * error value and can run an error callback.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml;
using System.Globalization;

namespace G5Config.Utility {

   public static class Var {

      /// <summary>
      /// True only for Nullable&lt;X&gt; types such as int?; reference types give false.
      /// </summary>
      public static bool IsNullable(Type t) {
         return Nullable.GetUnderlyingType(t) != null;
      }

      /// <summary>
      /// When T is Nullable&lt;X&gt; the conversion targets X, since ChangeType cannot produce a
      /// Nullable type, and a null obj yields default(T), i.e. null; for example 5 as int? converts
      /// to int 5 and boxes back.
      /// </summary>
      public static T MakeNullable<T>( this IConvertible obj ) {
         Type t = typeof(T);
         Type u = Nullable.GetUnderlyingType(t);
         if( u is null )
            return (T)Convert.ChangeType( obj, t );
         return obj is null ? default(T) : (T)Convert.ChangeType( obj, u );
      }

      /// <summary>
      /// Returns the largest selected value that satisfies condition, or default(U) when items is
      /// empty or nothing passes; failing values are ignored. Example: ints 3, -1, 5 with v &gt; 0
      /// seed 3, skip -1 and end with 5.
      /// </summary>
      public static U Max<T, U>( IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition )
       where U : IComparable<U> {
         U max = default(U);
         U val = default(U);

         // Checked before enumeration, so a null delegate throws even for an empty sequence.
         if( selector is null || condition is null )
            throw new ArgumentException( "selector and condition may not be null." );
         int i = 0;
         foreach( T item in items ) {
            // The first passing item seeds max; i counts from there, so later values are compared
            // with a value that passed, never with default(U).
            if( i == 0 ) {
               val = selector( item );
               if( condition( val ) ) {
                  max = val;
                  i++;
               }
            } else {
               val = selector( item );
               if( condition( val ) && val.CompareTo( max ) > 0 )
                  max = val;
               i++;
            }
         }

         return max;
      }

      /// <summary>
      /// Mirror of Max: the smallest selected value that passes condition, e.g. 3 for ints 3 and 5,
      /// or default(U) when items is empty or nothing passes.
      /// </summary>
      public static U Min<T, U>( IEnumerable<T> items, Func<T, U> selector, Func<U, bool> condition )
       where U : IComparable<U> {
         U min = default(U);
         U val = default(U);
         if( selector is null || condition is null )
            throw new ArgumentException( "selector and condition may not be null." );

         int i = 0;
         foreach( T item in items ) {
            if( i == 0 ) {
               val = selector( item );
               if( condition( val ) ) {
                  min = val;
                  i++;
               }
            } else {
               val = selector( item );
               if( condition( val ) && val.CompareTo( min ) < 0 )
                  min = val;
               i++;
            }

         }
         return min;
      }

      public static T Eval<T>( object n ) where T : struct, IConvertible {
         return Eval<T>( n, default(T) );
      }

      /// <summary>
      /// Returns errValue for null input and for any failure. A boxed int is unboxed straight to T.
      /// Any other input becomes text (an attribute's Value, a node's InnerText, a string as is,
      /// else ToString()) for Enum.Parse, which accepts a member name or a numeric string such as
      /// "2". Exceptions, for example when T is not an enum, are swallowed.
      /// </summary>
      public static T Eval<T>( object n, T errValue ) where T : struct, IConvertible {
         T t = errValue;
         if (n is not null) {
            try {
               if( n is int )
                  t = (T)n;
               else {
                  string s;
                  if (n is XmlNode) {
                     s = n is XmlAttribute ? ((XmlAttribute)n).Value : ((XmlNode)n).InnerText;
                  } else if (n is string) {
                     s = (string)n;
                  } else
                     s = n.ToString();
                  t = (T)Enum.Parse(typeof(T), s);
               }
            }catch (Exception) {
            }
         }
         return t;
      }

      public static T IfNull<T>( object obj ) {
         return IfNull<T>( obj, default(T) );
      }

      /// <summary>
      /// Falls back to def only for null; a non-null obj of an unrelated type makes the cast throw.
      /// </summary>
      public static T IfNull<T>( object obj, T def ) {
         if (obj is not null)
            return (T)obj;
         return def;
      }

      /// <summary>
      /// Cast the given object to an equivalent anonymous type.
      /// </summary>
      /// <typeparam name="T">The anonymous type to cast to.</typeparam>
      /// <param name="obj">The obj to cast.</param>
      /// <param name="type">The anonymous type to cast to. You can just pass null as anonymous types wont have an obvious name.</param>
      /// <returns></returns>
      public static T Cast<T>( object obj, T type ) {
         // The second argument only lets the compiler infer T; its value is never read.
         return (T)obj;
      }

      /// <summary>
      /// Has the shape of the framework's TryParse methods, so a method group such as int.TryParse
      /// can be passed.
      /// </summary>
      public delegate bool TryParseHandler<T>( string input, out T result );

      public static T Parse<T>( XmlNode node, TryParseHandler<T> tryParseHandler, T errValue = default )
      => Parse( node.InnerText, tryParseHandler, errValue, null );

      public static T Parse<T>( XmlAttribute att, TryParseHandler<T> tryParseHandler, T errValue = default )
      => Parse( att.Value, tryParseHandler, errValue, null );

      /// <summary>
      /// Null input returns errValue without calling fnError. A null handler or a false result also
      /// yields errValue, and then fnError runs. Example: with int.TryParse, "12" gives 12 and "x"
      /// gives errValue.
      /// </summary>
      public static T Parse<T>( object o, TryParseHandler<T> tryParseHandler, T errValue = default, Action fnError = null ) {
         if (o is null)
            return errValue;
         string s = o as string ?? o.ToString();
         if (tryParseHandler is not null && tryParseHandler( s, out T result ))
            return result;
         result = errValue;
         if (fnError is not null)
            fnError();
         return result;

      }

      public static DateTime ParseDateTimeFromFormat( XmlNode node, string format, DateTime errValue = default )
       => ParseDateTimeFromFormat( node.InnerText, format, errValue, null, null, DateTimeStyles.AllowWhiteSpaces );

      public static DateTime ParseDateTimeFromFormat( XmlAttribute att, string format, DateTime errValue = default )
       => ParseDateTimeFromFormat( att.Value, format, errValue, null, null, DateTimeStyles.AllowWhiteSpaces );

      /// <summary>
      /// Parses against exactly one format; a null provider means the invariant culture's format
      /// info, so month and day names don't depend on the machine culture. AllowWhiteSpaces
      /// tolerates spaces around the text.
      /// </summary>
      public static DateTime ParseDateTimeFromFormat( object o, string format, DateTime errValue = default, Action fnError = null, IFormatProvider provider = null, DateTimeStyles styles = DateTimeStyles.AllowWhiteSpaces ) {
         if (provider is null)
            provider = CultureInfo.InvariantCulture.DateTimeFormat;
         if (DateTime.TryParseExact( (o as string) ?? o.ToString(), format, provider, styles, out DateTime result ))
            return result;
         result = errValue;
         if (fnError is not null)
            fnError();
         return result;
      }


   }
}
