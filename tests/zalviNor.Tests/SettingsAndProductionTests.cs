/*
 * Holds two test classes. UserActionRecordings stores values through four static handler events,
 * which the first test wires to a dictionary. Typed values must come back from their getters, the
 * default must return after removal or for unparsable text, and the path-checking getter must give
 * the default for a missing folder. ProductionInfoTests checks that ProductionInfo serialises to
 * an element of its own name and deserialises the same from text and from UTF-8 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Xunit;
using zalviNor.Production;
using zalviNor.Settings;

public class UserActionRecordingsTests
{
    [Fact]
    public void ValuesAreKeptAsUndefinedSettingsUnderThePrefixedKey()
    {
        var store = new Dictionary<string, string>();
        UserActionRecordings.Property_GetValue_Handler get = key => store.TryGetValue(key, out string v) ? v : null;
        // Only setUndefined writes to the store, so the prefixed key read below shows which path
        // was taken when this handler returns false.
        UserActionRecordings.Property_SetValue_Handler set = (key, value) => false;
        UserActionRecordings.Property_SetUndefinedValue_Handler setUndefined = (key, value) => { store[key] = value; return true; };
        UserActionRecordings.Property_RemoveUndefinedValue_Handler remove = key => store.Remove(key);
        UserActionRecordings.Property_GetValue += get;
        UserActionRecordings.Property_SetValue += set;
        UserActionRecordings.Property_SetUndefinedValue += setUndefined;
        UserActionRecordings.Property_RemoveUndefinedValue += remove;
        try
        {
            UserActionRecordings.SetFromInt("paramAngle", 30);
            // With three digits 0.123456 is kept as 0.123, the value the getter returns.
            UserActionRecordings.SetFromFloating("paramTolerance", 0.123456, 3);
            UserActionRecordings.SetFromBool("inputMeshPreview", false);
            var now = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Local);
            UserActionRecordings.SetFromDateTime("lastUpdate", now);

            Assert.Equal("30", store["userAction_paramAngle"]);
            Assert.Equal(30, UserActionRecordings.GetAsInt("paramAngle", 20));
            Assert.Equal(0.123, UserActionRecordings.GetAsFloating("paramTolerance", 0.05));
            Assert.False(UserActionRecordings.GetAsBool("inputMeshPreview", true));
            Assert.Equal(now, UserActionRecordings.GetAsDateTime("lastUpdate", DateTime.MinValue));

            UserActionRecordings.RemoveStringKey("paramAngle");
            Assert.Equal(20, UserActionRecordings.GetAsInt("paramAngle", 20));

            // A folder that no longer exists gives the default; other texts are taken as they are.
            UserActionRecordings.SetFromString("inputDirectory", Path.Combine(Path.GetTempPath(), "no such folder here"));
            Assert.Equal("default", UserActionRecordings.GetAsString("inputDirectory", "default", true));
            // Without the folder check the stored text comes back although the folder is missing.
            Assert.NotEqual("default", UserActionRecordings.GetAsString("inputDirectory", "default", false));
            UserActionRecordings.SetFromString("inputDirectory", Path.GetTempPath());
            Assert.Equal(Path.GetTempPath(), UserActionRecordings.GetAsString("inputDirectory", "default", true));
            // Written straight into the store to put non-numeric text under the key.
            store["userAction_paramAngle"] = "not a number";
            Assert.Equal(20, UserActionRecordings.GetAsInt("paramAngle", 20));
        }
        finally
        {
            // The handlers are static events; removing them keeps later tests from writing into
            // this dictionary.
            UserActionRecordings.Property_GetValue -= get;
            UserActionRecordings.Property_SetValue -= set;
            UserActionRecordings.Property_SetUndefinedValue -= setUndefined;
            UserActionRecordings.Property_RemoveUndefinedValue -= remove;
        }
    }
}

public class ProductionInfoTests
{
    [Fact]
    public void ProductionInfoSurvivesTheBatchFileAndTheProjectBytes()
    {
        var info = new ProductionInfo
        {
            Id = "42",
            DisplayName = "Batch 42",
            ActionAfterDone = FileAction.Rename,
            MultiProjChildren = new List<string> { "child1.hdp", "child2.hdp" }
        };
        string xml = info.SerializeToString();
        Assert.Equal(nameof(ProductionInfo), XElement.Parse(xml).Name.LocalName);

        // Parsing and reformatting first means the string overload reads text that differs in form
        // from the serialiser's own output.
        var fromText = ProductionInfo.Deserialize(XElement.Parse(xml).ToString());
        var fromBytes = ProductionInfo.Deserialize(Encoding.UTF8.GetBytes(xml));
        foreach (var copy in new[] { fromText, fromBytes })
        {
            Assert.Equal("42", copy.Id);
            Assert.Equal("Batch 42", copy.DisplayName);
            Assert.Equal(FileAction.Rename, copy.ActionAfterDone);
            Assert.Equal(info.MultiProjChildren, copy.MultiProjChildren);
        }
    }
}
