// Stand-in for the MxGateway service: the plant model it serves, read from a JSON file.
using System.Text.Json;
using RENRERA.CALRIBEX.WW.MxGateway.Contracts.Proto;

namespace MxGatewayStandIn;

public sealed record PlantModel
{
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web)
    {
        ReadCommentHandling = JsonCommentHandling.Skip
    };

    public DateTimeOffset? DeployTime { get; init; }

    public IReadOnlyList<PlantObject> Objects { get; init; } = [];

    public IReadOnlyList<PlantUser> Users { get; init; } = [];

    public IReadOnlyList<PlantAlarm> Alarms { get; init; } = [];

    public static PlantModel Load(string path) =>
        JsonSerializer.Deserialize<PlantModel>(File.ReadAllText(path), JsonOptions)
        ?? throw new InvalidDataException($"{path} holds no plant model.");

    /// <summary>Each attribute is a tag addressed "TagName.AttributeName".</summary>
    public IEnumerable<(string Address, MxValue Value)> Tags() =>
        Objects.SelectMany(plantObject => plantObject.Attributes.Select(attribute =>
            ($"{plantObject.TagName}.{attribute.Name}", ToMxValue(attribute.Value))));

    /// <summary>
    /// JSON booleans, numbers, strings and arrays of one of them become MXAccess values; an array
    /// of numbers with a fractional one among them is an array of Double.
    /// </summary>
    public static MxValue ToMxValue(JsonElement value)
    {
        switch (value.ValueKind)
        {
            case JsonValueKind.True or JsonValueKind.False:
                return new MxValue { DataType = MxDataType.Boolean, VariantType = "VT_BOOL", BoolValue = value.GetBoolean() };
            case JsonValueKind.Number when value.TryGetInt32(out var integer):
                return new MxValue { DataType = MxDataType.Integer, VariantType = "VT_I4", Int32Value = integer };
            case JsonValueKind.Number:
                return new MxValue { DataType = MxDataType.Double, VariantType = "VT_R8", DoubleValue = value.GetDouble() };
            case JsonValueKind.String:
                return new MxValue { DataType = MxDataType.String, VariantType = "VT_BSTR", StringValue = value.GetString() };
            case JsonValueKind.Array:
                var elements = value.EnumerateArray().Select(ToMxValue).ToArray();
                var array = new MxArray
                {
                    ElementDataType = elements.Any(element => element.DataType == MxDataType.Double)
                        ? MxDataType.Double
                        : elements.FirstOrDefault()?.DataType ?? MxDataType.Unknown
                };
                array.Dimensions.Add((uint)elements.Length);
                switch (array.ElementDataType)
                {
                    case MxDataType.Boolean:
                        array.BoolValues = new BoolArray { Values = { elements.Select(element => element.BoolValue) } };
                        break;
                    case MxDataType.Integer:
                        array.Int32Values = new Int32Array { Values = { elements.Select(element => element.Int32Value) } };
                        break;
                    case MxDataType.Double:
                        array.DoubleValues = new DoubleArray { Values = { value.EnumerateArray().Select(element => element.GetDouble()) } };
                        break;
                    default:
                        array.StringValues = new StringArray { Values = { elements.Select(element => element.StringValue) } };
                        break;
                }

                return new MxValue { DataType = array.ElementDataType, VariantType = "VT_ARRAY", ArrayValue = array };
            default:
                return new MxValue { IsNull = true };
        }
    }
}

public sealed record PlantObject
{
    public int GobjectId { get; init; }

    public string TagName { get; init; } = string.Empty;

    public string ContainedName { get; init; } = string.Empty;

    /// <summary>The parent's gobject id; 0 for a root.</summary>
    public int Parent { get; init; }

    public int CategoryId { get; init; }

    public IReadOnlyList<string> TemplateChain { get; init; } = [];

    public IReadOnlyList<PlantAttribute> Attributes { get; init; } = [];
}

public sealed record PlantAttribute
{
    public string Name { get; init; } = string.Empty;

    public bool HasAlarm { get; init; }

    public bool IsHistorized { get; init; }

    /// <summary>The tag's initial value.</summary>
    public JsonElement Value { get; init; }
}

public sealed record PlantUser
{
    public string Name { get; init; } = string.Empty;

    public string Password { get; init; } = string.Empty;

    public string Guid { get; init; } = string.Empty;

    public int Id { get; init; }
}

public sealed record PlantAlarm
{
    public string Reference { get; init; } = string.Empty;

    public string Source { get; init; } = string.Empty;

    public string Type { get; init; } = string.Empty;

    public int Severity { get; init; }

    public string Category { get; init; } = string.Empty;

    public string Description { get; init; } = string.Empty;
}
