/*
 * Gives property-holding classes a base that raises PropertyChanged only when a stored value
 * actually changes, plus a static converter that rewrites an IConvertEventArgs value into its
 * DesiredType. Subclasses route setters through SetPropertyField so equal assignments raise
 * nothing, and call RaisePropertyChanged when a value changed elsewhere. PropertyTypeChange reads
 * no instance state: it handles null, string targets and values already of the target type first.
 * Otherwise it picks one branch per target type, each with a plain and a nullable path, and throws
 * ArgumentOutOfRangeException for any value type a branch does not list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using MiraVik.Utility;

namespace MiraVik.Configuration
{
    /// <summary>
    /// TypeDescriptor queries for this class are answered by NotifyTypeDescriptionProvider, so
    /// anything enumerating properties through TypeDescriptor sees what that provider supplies.
    /// </summary>
    [TypeDescriptionProvider(typeof(NotifyTypeDescriptionProvider))]
    public class NotifyBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Null while nobody subscribes; both raising methods use ?. so raising with no subscribers
        /// does nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When propertyName is omitted the compiler fills in the calling member's name, so a
        /// setter can call SetPropertyField(ref _field, value) and the event carries the property's
        /// own name.
        /// </summary>
        protected void SetPropertyField<T>(ref T field, T newValue, [CallerMemberName] string propertyName = "")
        {
            // The default comparer uses IEquatable<T> or Equals, so two nulls count as equal and
            // raise nothing, while a reference type without an Equals override compares by
            // reference and a new object with equal content still raises.
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return;
            }

            // The field is written before the event fires so handlers that read the property back
            // see the new value.
            field = newValue;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for a value that changed somewhere else, e.g. inside a child object.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Unlike SetPropertyField there is no equality check here; the event fires on every
            // call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Works in place on carg.Value and returns nothing; additionalConversionInfo is never
        /// read.
        /// </summary>
        public static void PropertyTypeChange(IConvertEventArgs carg, object additionalConversionInfo = null)
        {
            // A null value stays null for every target type, and returning here also keeps the
            // GetType calls below from running on null.
            if(carg.Value == null)
            {
                return;
            }
            // String targets come before any type test, so every non-null value is converted with
            // its own ToString, e.g. 5m becomes "5" and true becomes "True".
            if(carg.DesiredType == typeof(string))
            {
                carg.Value = carg.Value.ToString();
                return;
            }

            // underlyingType is null unless DesiredType is Nullable<T>; for int? it is int, for
            // int it is null. The branches below test both DesiredType and underlyingType so one
            // branch serves T and T?.
            Type underlyingType = Nullable.GetUnderlyingType(carg.DesiredType);
            // A value already of the target or its underlying type skips conversion; e.g. a boxed
            // int 7 for DesiredType int? passes straight through.
            if(carg.Value.GetType() == carg.DesiredType || carg.Value.GetType() == underlyingType)
            {
                // In both paths Value ends up as the same object it started as.
                if(underlyingType == null)
                {
                    carg.Value = carg.Value;
                    return;
                }
                else
                {
                    Type nullableType = typeof(Nullable<>).MakeGenericType(underlyingType);
                    object dynamicValue = Activator.CreateInstance(nullableType);
                    dynamicValue = carg.Value;
                    carg.Value = dynamicValue;
                    return;
                }
            }
            // Decimal targets accept only strings, ints and longs; a double or float value falls
            // to the throw.
            if (carg.DesiredType == typeof(decimal) || underlyingType == typeof(decimal))
            {
                if(underlyingType == null)
                {
                    if (carg.Value is String)
                    {
                        // Strings go through Var.Parse with decimal.TryParse handed over as the
                        // parser.
                        carg.Value = Var.Parse<decimal>(carg.Value, decimal.TryParse);
                    }
                    else if (carg.Value is int)
                    {
                        carg.Value = (decimal)(int)carg.Value;
                    }
                    else if (carg.Value is long)
                    {
                        carg.Value = (decimal)(long)carg.Value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to decimal is not supported.");
                    }
                    return;
                }

                // The nullable path computes the same plain decimal first and then passes it
                // through MakeNullable.
                decimal result;
                if (carg.Value is String)
                {
                    result = Var.Parse<decimal>(carg.Value, decimal.TryParse);
                }
                else if (carg.Value is int)
                {
                    result = (decimal)(int)carg.Value;
                }
                else if (carg.Value is long)
                {
                    result = (decimal)(long)carg.Value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to decimal is not supported.");
                }
                carg.Value = result.MakeNullable<decimal>();
                return;
            }
            else if (carg.DesiredType == typeof(Int32) || underlyingType == typeof(Int32))
            {
                // Example: "12" with DesiredType int? fails the match check (string is not int),
                // reaches this branch with underlyingType int, skips the plain path, parses 12
                // below and stores it through MakeNullable<int>.
                if (underlyingType == null)
                {
                    if (carg.Value is string)
                    {
                        carg.Value = Var.Parse<int>(carg.Value, int.TryParse);
                    }
                    else if (carg.Value is decimal)
                    {
                        // The explicit decimal-to-int cast truncates toward zero (3.9m gives 3,
                        // -3.9m gives -3) and throws OverflowException outside the int range.
                        carg.Value = (int)(decimal)carg.Value;
                    }
                    else if (carg.Value is long)
                    {
                        // Without overflow checking enabled this cast keeps only the low 32 bits,
                        // so 4294967297L becomes 1; with checking it throws OverflowException.
                        carg.Value = (int)(long)carg.Value;
                    }
                    else if (carg.Value is bool)
                    {
                        // Booleans map to 1 for true and 0 for false.
                        carg.Value = ((bool)carg.Value) ? 1 : 0;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to int is not supported.");
                    }
                    return;
                }

                int result;
                if (carg.Value is String)
                {
                    result = Var.Parse<int>(carg.Value, int.TryParse);
                }
                else if (carg.Value is decimal)
                {
                    result = (int)(decimal)carg.Value;
                }
                else if (carg.Value is long)
                {
                    result = (int)(long)carg.Value;
                }
                else if (carg.Value is bool)
                {
                    result = ((bool)carg.Value) ? 1 : 0;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to int is not supported.");
                }
                // Same conversions as the plain path, with the int wrapped by MakeNullable before
                // it is stored.
                carg.Value = result.MakeNullable<int>();
                return;
            }
            else if (carg.DesiredType == typeof(float) || underlyingType == typeof(float))
            {
                // Float targets accept only strings and decimals; an int or double value throws.
                if (underlyingType == null)
                {
                    if (carg.Value is string)
                    {
                        carg.Value = Var.Parse<float>(carg.Value, float.TryParse);
                    }
                    else if (carg.Value is decimal)
                    {
                        // The decimal is rounded to the nearest float, so digits beyond about
                        // seven significant figures are lost, e.g. 0.1234567891m becomes roughly
                        // 0.1234568f.
                        carg.Value = (float)(decimal)carg.Value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to float is not supported.");
                    }
                    return;
                }

                float resultFloat;
                if (carg.Value is string)
                {
                    resultFloat = Var.Parse<float>(carg.Value, float.TryParse);
                }
                else if (carg.Value is decimal)
                {
                    resultFloat = (float)(decimal)carg.Value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to float is not supported.");
                }
                carg.Value = resultFloat.MakeNullable<float>();
                return;
            }
            else if (carg.DesiredType == typeof(double) || underlyingType == typeof(double))
            {
                // Double targets accept only strings; even a float or decimal value falls to the
                // throw.
                if (underlyingType == null)
                {
                    if (carg.Value is string)
                    {
                        carg.Value = Var.Parse<double>(carg.Value, double.TryParse);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to double is not supported.");
                    }
                    return;
                }

                double resultNull;
                if (carg.Value is string)
                {
                    resultNull = Var.Parse<double>(carg.Value, double.TryParse);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to double is not supported.");
                }
                carg.Value = resultNull.MakeNullable<double>();
                return;
            }
            else if (carg.DesiredType == typeof(short) || underlyingType == typeof(short))
            {
                // Short targets accept only strings and booleans, so an int such as 5 throws
                // rather than narrowing.
                if (underlyingType == null)
                {
                    if (carg.Value is string)
                    {
                        carg.Value = Var.Parse<short>(carg.Value, short.TryParse);
                    }
                    else if (carg.Value is bool)
                    {
                        carg.Value = ((bool)carg.Value) ? (short)1 : (short)0;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to short is not supported.");
                    }
                    return;
                }

                short resultNull;
                if (carg.Value is string)
                {
                    resultNull = Var.Parse<short>(carg.Value, short.TryParse);
                }
                else if (carg.Value is bool)
                {
                    resultNull = ((bool)carg.Value) ? (short)1 : (short)0;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to short is not supported.");
                }
                carg.Value = resultNull.MakeNullable<short>();
                return;
            }
            else if (carg.DesiredType == typeof(long) || underlyingType == typeof(long))
            {
                // Long targets accept only strings and booleans; an int value is not widened and
                // throws.
                if (underlyingType == null)
                {
                    if (carg.Value is string)
                    {
                        carg.Value = Var.Parse<long>(carg.Value, long.TryParse);
                    }
                    else if (carg.Value is bool)
                    {
                        carg.Value = ((bool)carg.Value) ? (long)1 : (long)0;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to long is not supported.");
                    }
                    return;
                }

                long resultNull;
                if (carg.Value is string)
                {
                    resultNull = Var.Parse<long>(carg.Value, long.TryParse);
                }
                else if (carg.Value is bool)
                {
                    resultNull = ((bool)carg.Value) ? (long)1 : (long)0;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to long is not supported.");
                }
                carg.Value = resultNull.MakeNullable<long>();
                return;
            }
            else if (carg.DesiredType == typeof(bool) || underlyingType == typeof(bool))
            {
                // Strings use bool.TryParse as the parser, which accepts "true" or "false" in any
                // letter case but not "1" or "0".
                if (underlyingType == null)
                {
                    if (carg.Value is string)
                    {
                        carg.Value = Var.Parse<bool>(carg.Value, bool.TryParse);
                    }
                    else if (carg.Value is short)
                    {
                        // Any nonzero number counts as true, so -1 and 2 both give true; only 0
                        // gives false.
                        carg.Value = ((short)carg.Value == 0) ? false : true;
                    }
                    else if (carg.Value.GetType() == typeof(short?))
                    {
                        carg.Value = (((short?)carg.Value).GetValueOrDefault() == 0) ? false : true;
                    }
                    else if (carg.Value is int)
                    {
                        carg.Value = ((int)carg.Value == 0) ? false : true;
                    }
                    else if (carg.Value.GetType() == typeof(int?))
                    {
                        carg.Value = (((int?)carg.Value).GetValueOrDefault() == 0) ? false : true;
                    }
                    else if (carg.Value is long)
                    {
                        carg.Value = ((long)carg.Value == 0) ? false : true;
                    }
                    else if (carg.Value.GetType() == typeof(long?))
                    {
                        carg.Value = (((long?)carg.Value).GetValueOrDefault() == 0) ? false : true;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value type conversion to bool is not supported.");
                    }
                    return;
                }

                // Mirrors the plain path above, then wraps the result with MakeNullable before
                // storing it.
                bool resultBoolean;
                if (carg.Value is string)
                {
                    resultBoolean = Var.Parse<bool>(carg.Value, bool.TryParse);
                }
                else if (carg.Value is short)
                {
                    resultBoolean = ((short)carg.Value == 0) ? false : true;
                }
                else if (carg.Value.GetType() == typeof(short?))
                {
                    resultBoolean = (((short?)carg.Value).GetValueOrDefault() == 0) ? false : true;
                }
                else if (carg.Value is int)
                {
                    resultBoolean = ((int)carg.Value == 0) ? false : true;
                }
                else if (carg.Value.GetType() == typeof(int?))
                {
                    resultBoolean = (((int?)carg.Value).GetValueOrDefault() == 0) ? false : true;
                }
                else if (carg.Value is long)
                {
                    resultBoolean = ((long)carg.Value == 0) ? false : true;
                }
                else if (carg.Value.GetType() == typeof(long?))
                {
                    resultBoolean = (((long?)carg.Value).GetValueOrDefault() == 0) ? false : true;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value type conversion to bool is not supported.");
                }
                // MakeNullable is applied to the bool before it replaces carg.Value.
                carg.Value = resultBoolean.MakeNullable<bool>();
                return;
            }
            else
            {
                // Reached for every target type without a branch above, e.g. a string for
                // DesiredType DateTime; a value already of that type never gets here because the
                // earlier match check returns first.
                throw new ArgumentOutOfRangeException("The requested type is not supported. You should add it.");
            }
        }
    }
}
