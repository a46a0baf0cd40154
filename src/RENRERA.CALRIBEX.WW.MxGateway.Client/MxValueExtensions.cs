/*
 * Converts between CLR values and the MxValue protobuf message in both directions. Each ToMxValue
 * overload sets DataType, a COM VARIANT-style VariantType string and the matching oneof field.
 * List overloads copy their elements into a typed repeated array and go through CreateArrayValue,
 * which records one dimension equal to the element count. ToClrValue and ToClrArrayValue reverse
 * the mapping by switching on the oneof case, and GetProjectionKind names that case. ToRawMxValue
 * builds an opaque value that carries bytes plus diagnostic metadata.
 */
using Google.Protobuf.Collections;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Client;

public static class MxValueExtensions
{
    public static MxValue ToMxValue(this bool value) =>
        new()
        {
            DataType = MxDataType.Boolean,
            VariantType = "VT_BOOL",
            BoolValue = value,
        };

    public static MxValue ToMxValue(this int value) =>
        new()
        {
            DataType = MxDataType.Integer,
            VariantType = "VT_I4",
            Int32Value = value,
        };

    /// <summary>
    /// int and long both map to MxDataType.Integer. Only VariantType and the oneof field,
    /// Int32Value or Int64Value, tell them apart.
    /// </summary>
    public static MxValue ToMxValue(this long value) =>
        new()
        {
            DataType = MxDataType.Integer,
            VariantType = "VT_I8",
            Int64Value = value,
        };

    public static MxValue ToMxValue(this float value) =>
        new()
        {
            DataType = MxDataType.Float,
            VariantType = "VT_R4",
            FloatValue = value,
        };

    public static MxValue ToMxValue(this double value) =>
        new()
        {
            DataType = MxDataType.Double,
            VariantType = "VT_R8",
            DoubleValue = value,
        };

    public static MxValue ToMxValue(this string value)
    {
        // A null string throws instead of being encoded. To send an empty value, pass
        // string.Empty.
        ArgumentNullException.ThrowIfNull(value);
        return new MxValue
        {
            DataType = MxDataType.String,
            VariantType = "VT_BSTR",
            StringValue = value,
        };
    }

    /// <summary>
    /// Timestamp keeps only the UTC instant, so the offset is lost. A value at +02:00 reads back
    /// through ToClrValue with offset zero.
    /// </summary>
    public static MxValue ToMxValue(this DateTimeOffset value) =>
        new()
        {
            DataType = MxDataType.Time,
            VariantType = "VT_DATE",
            TimestampValue = Timestamp.FromDateTimeOffset(value),
        };

    /// <summary>
    /// Unspecified is taken as already UTC, not converted, because the DateTimeOffset constructor
    /// would otherwise apply the local offset. Local values are shifted to UTC. For example, Local
    /// 10:00 on a UTC+2 machine becomes 08:00 UTC, while Unspecified 10:00 stays 10:00 UTC.
    /// </summary>
    public static MxValue ToMxValue(this DateTime value) =>
        new DateTimeOffset(value.Kind == DateTimeKind.Unspecified
            ? DateTime.SpecifyKind(value, DateTimeKind.Utc)
            : value.ToUniversalTime()).ToMxValue();

    public static MxValue ToMxValue(this IReadOnlyList<bool> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new BoolArray();
        // Adding the list to the repeated field copies its elements, so later changes to values do
        // not reach the message.
        array.Values.Add(values);
        // An empty list still yields an array value, with Dimensions [0], not a null.
        return CreateArrayValue(MxDataType.Boolean, "VT_ARRAY|VT_BOOL", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Boolean,
            VariantType = "VT_ARRAY|VT_BOOL",
            BoolValues = array,
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<int> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new Int32Array();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Integer, "VT_ARRAY|VT_I4", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Integer,
            VariantType = "VT_ARRAY|VT_I4",
            Int32Values = array,
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<long> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new Int64Array();
        array.Values.Add(values);
        // Like the scalar long overload, this array is tagged Integer, and only VT_I8 marks it as
        // 64-bit.
        return CreateArrayValue(MxDataType.Integer, "VT_ARRAY|VT_I8", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Integer,
            VariantType = "VT_ARRAY|VT_I8",
            Int64Values = array,
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<float> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new FloatArray();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Float, "VT_ARRAY|VT_R4", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Float,
            VariantType = "VT_ARRAY|VT_R4",
            FloatValues = array,
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<double> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new DoubleArray();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Double, "VT_ARRAY|VT_R8", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Double,
            VariantType = "VT_ARRAY|VT_R8",
            DoubleValues = array,
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<string> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new StringArray();
        // A null element is rejected by the repeated field itself, so only the list is checked
        // above.
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.String, "VT_ARRAY|VT_BSTR", values.Count, new MxArray
        {
            ElementDataType = MxDataType.String,
            VariantType = "VT_ARRAY|VT_BSTR",
            StringValues = array,
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<DateTimeOffset> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new TimestampArray();
        // Each element becomes a UTC Timestamp, so per-element offsets are dropped, as in the
        // scalar overload.
        array.Values.AddRange(values.Select(Timestamp.FromDateTimeOffset));
        return CreateArrayValue(MxDataType.Time, "VT_ARRAY|VT_DATE", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Time,
            VariantType = "VT_ARRAY|VT_DATE",
            TimestampValues = array,
        });
    }

    /// <summary>
    /// Returns a fixed camel-case name for whichever oneof field is set. When no field is set,
    /// IsNull separates "nullValue" from "unspecified"; for example, a fresh MxValue with IsNull
    /// false gives "unspecified".
    /// </summary>
    public static string GetProjectionKind(this MxValue value)
    {
        ArgumentNullException.ThrowIfNull(value);
        return value.KindCase switch
        {
            MxValue.KindOneofCase.BoolValue => "boolValue",
            MxValue.KindOneofCase.Int32Value => "int32Value",
            MxValue.KindOneofCase.Int64Value => "int64Value",
            MxValue.KindOneofCase.FloatValue => "floatValue",
            MxValue.KindOneofCase.DoubleValue => "doubleValue",
            MxValue.KindOneofCase.StringValue => "stringValue",
            MxValue.KindOneofCase.TimestampValue => "timestampValue",
            MxValue.KindOneofCase.ArrayValue => "arrayValue",
            MxValue.KindOneofCase.RawValue => "rawValue",
            _ => value.IsNull ? "nullValue" : "unspecified",
        };
    }

    /// <summary>
    /// Unboxes the set oneof field into a CLR object: timestamps come back with offset zero, arrays
    /// go through ToClrArrayValue, and raw bytes are copied into a new byte[]. If no field is set
    /// and IsNull is false, the MxValue itself is returned, so callers may receive an MxValue.
    /// </summary>
    public static object? ToClrValue(this MxValue value)
    {
        ArgumentNullException.ThrowIfNull(value);
        return value.KindCase switch
        {
            MxValue.KindOneofCase.BoolValue => value.BoolValue,
            MxValue.KindOneofCase.Int32Value => value.Int32Value,
            MxValue.KindOneofCase.Int64Value => value.Int64Value,
            MxValue.KindOneofCase.FloatValue => value.FloatValue,
            MxValue.KindOneofCase.DoubleValue => value.DoubleValue,
            MxValue.KindOneofCase.StringValue => value.StringValue,
            MxValue.KindOneofCase.TimestampValue => value.TimestampValue.ToDateTimeOffset(),
            MxValue.KindOneofCase.ArrayValue => value.ArrayValue.ToClrArrayValue(),
            MxValue.KindOneofCase.RawValue => value.RawValue.ToByteArray(),
            _ => value.IsNull ? null : value,
        };
    }

    /// <summary>
    /// Returns a typed array, such as bool[] or DateTimeOffset[], or byte[][] for raw values.
    /// Dimensions are not read, so the result is always one-dimensional. An array with no values
    /// case set returns null.
    /// </summary>
    public static object? ToClrArrayValue(this MxArray array)
    {
        ArgumentNullException.ThrowIfNull(array);
        return array.ValuesCase switch
        {
            MxArray.ValuesOneofCase.BoolValues => array.BoolValues.Values.ToArray(),
            MxArray.ValuesOneofCase.Int32Values => array.Int32Values.Values.ToArray(),
            MxArray.ValuesOneofCase.Int64Values => array.Int64Values.Values.ToArray(),
            MxArray.ValuesOneofCase.FloatValues => array.FloatValues.Values.ToArray(),
            MxArray.ValuesOneofCase.DoubleValues => array.DoubleValues.Values.ToArray(),
            MxArray.ValuesOneofCase.StringValues => array.StringValues.Values.ToArray(),
            MxArray.ValuesOneofCase.TimestampValues => array.TimestampValues.Values.Select(timestamp => timestamp.ToDateTimeOffset()).ToArray(),
            MxArray.ValuesOneofCase.RawValues => array.RawValues.Values.Select(value => value.ToByteArray()).ToArray(),
            _ => null,
        };
    }

    /// <summary>
    /// Not an extension method. The bytes are copied into a ByteString, so changing the caller's
    /// array afterwards does not alter the message. DataType is always Unknown, and rawDataType
    /// defaults to 0.
    /// </summary>
    public static MxValue ToRawMxValue(byte[] value, string variantType, string rawDiagnostic, int rawDataType = 0)
    {
        ArgumentNullException.ThrowIfNull(value);
        return new MxValue
        {
            DataType = MxDataType.Unknown,
            VariantType = variantType,
            RawDiagnostic = rawDiagnostic,
            RawDataType = rawDataType,
            RawValue = ByteString.CopyFrom(value),
        };
    }

    /// <summary>
    /// Adds one dimension to the passed array before wrapping it. For example, three ints give
    /// Dimensions [3], DataType Integer and VariantType "VT_ARRAY|VT_I4".
    /// </summary>
    private static MxValue CreateArrayValue(MxDataType dataType, string variantType, int length, MxArray array)
    {
        array.Dimensions.Add((uint)length);
        return new MxValue
        {
            DataType = dataType,
            VariantType = variantType,
            ArrayValue = array,
        };
    }
}
