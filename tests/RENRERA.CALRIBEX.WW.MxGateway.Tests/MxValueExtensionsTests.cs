/*
 * Checks the conversion helpers between CLR values and MxValue. Each scalar and array type must
 * set the expected MxDataType and projection kind and convert back to an equal CLR value. An
 * unspecified DateTime counts as UTC. An MxValue with nothing set converts to itself, and only one
 * marked IsNull converts to null.
 */
using RENRERA.CALRIBEX.WW.MxGateway.Client;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace RENRERA.CALRIBEX.WW.MxGateway.Tests;

public sealed class MxValueExtensionsTests
{
    private static readonly DateTimeOffset Noon = new(2026, 12, 15, 12, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// Each row holds a converted value, its expected data type, the projection kind name and the
    /// CLR value it must give back. int and long share MxDataType.Integer and differ only in kind,
    /// int32Value against int64Value.
    /// </summary>
    public static TheoryData<MxValue, MxDataType, string, object> Conversions => new()
    {
        { true.ToMxValue(), MxDataType.Boolean, "boolValue", true },
        { 42.ToMxValue(), MxDataType.Integer, "int32Value", 42 },
        { 42L.ToMxValue(), MxDataType.Integer, "int64Value", 42L },
        { 1.5f.ToMxValue(), MxDataType.Float, "floatValue", 1.5f },
        { 2.5.ToMxValue(), MxDataType.Double, "doubleValue", 2.5 },
        { "text".ToMxValue(), MxDataType.String, "stringValue", "text" },
        { Noon.ToMxValue(), MxDataType.Time, "timestampValue", Noon },
        { new[] { true, false }.ToMxValue(), MxDataType.Boolean, "arrayValue", new[] { true, false } },
        { new[] { 1, 2, 3 }.ToMxValue(), MxDataType.Integer, "arrayValue", new[] { 1, 2, 3 } },
        { new[] { 4L }.ToMxValue(), MxDataType.Integer, "arrayValue", new[] { 4L } },
        { new[] { 0.5f }.ToMxValue(), MxDataType.Float, "arrayValue", new[] { 0.5f } },
        { new[] { 0.25 }.ToMxValue(), MxDataType.Double, "arrayValue", new[] { 0.25 } },
        { new[] { "a", "b" }.ToMxValue(), MxDataType.String, "arrayValue", new[] { "a", "b" } },
        { new[] { Noon }.ToMxValue(), MxDataType.Time, "arrayValue", new[] { Noon } },
        { MxValueExtensions.ToRawMxValue([1, 2], "VT_UI1", "raw"), MxDataType.Unknown, "rawValue", new byte[] { 1, 2 } },
    };

    [Theory]
    [MemberData(nameof(Conversions))]
    public void ClrValuesRoundTripThroughMxValue(MxValue value, MxDataType dataType, string kind, object clr)
    {
        Assert.Equal(dataType, value.DataType);
        Assert.Equal(kind, value.GetProjectionKind());
        Assert.Equal(clr, value.ToClrValue());
        // Arrays also carry their element type and exactly one dimension equal to the length; { 1,
        // 2, 3 } must give a single dimension of 3.
        if (value.ArrayValue is not null)
        {
            Assert.Equal(dataType, value.ArrayValue.ElementDataType);
            Assert.Equal((uint)((Array)clr).Length, Assert.Single(value.ArrayValue.Dimensions));
        }
    }

    [Fact]
    public void AnUnspecifiedDateTimeIsTakenAsUtc()
    {
        // DateTimeKind.Unspecified is read as UTC, so the hour comes back unchanged with a zero
        // offset.
        var value = new DateTime(2026, 12, 15, 8, 0, 0, DateTimeKind.Unspecified).ToMxValue();

        Assert.Equal(new DateTimeOffset(2026, 12, 15, 8, 0, 0, TimeSpan.Zero), value.ToClrValue());
    }

    [Fact]
    public void AnEmptyValueIsNullOnlyWhenMarkedNull()
    {
        var unset = new MxValue();

        Assert.Equal("unspecified", unset.GetProjectionKind());
        // An unset value is returned as itself rather than as null, so "nothing set" stays
        // distinct from an explicit null.
        Assert.Same(unset, unset.ToClrValue());
        Assert.Null(new MxValue { IsNull = true }.ToClrValue());
    }
}
