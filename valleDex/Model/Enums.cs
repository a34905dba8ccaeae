/*
 * Defines status and log enums; both log enums use Json.NET's StringEnumConverter, while
 * ProcessingStatus has none.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace valleDex.Model {
    public enum ProcessingStatus {
        Undefined,
        Pending,
        Processing,
        CannotProcess,
        Failed,
        Success,
        FileNotFound,
        InvalidProductContext,
        InvalidHyperDentVersion,
    }

    /// <summary>
    /// Serialized by name, such as "ProductionCenter", not integer, so renaming a member changes
    /// the JSON.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum BatchLogMessageClient {
        Undefined,
        ProductionCenter,
        hyperDENT,
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum BatchLogMessageLevel {
        Undefined,
        Info,
        Error,
    }
}
