// Stand-in for MicroStation: item type instances on elements (Bentley.DgnPlatformNET.DgnEC) and the
// EC interfaces the add-in reads them through (Bentley.ECObjects.*), written from the add-in's callers.
// An instance belongs to the element handle it was applied to; ReplaceInModel stores it with the element.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bentley.DgnPlatformNET.Elements;
using Bentley.ECObjects.Instance;
using Bentley.ECObjects.Schema;

namespace Bentley.ECObjects.Schema
{
    public interface IECType
    {
        string Name { get; }
    }

    public interface IECProperty
    {
        string Name { get; }
        string DisplayLabel { get; }
        IECType Type { get; }
    }

    public interface IECClass
    {
        string DisplayLabel { get; }
        IEnumerable<IECProperty> Properties(bool includeInherited);
    }
}

namespace Bentley.ECObjects.Instance
{
    public interface IECPropertyValue
    {
        string StringValue { get; }
        int IntValue { get; }
        IECArrayValue ContainedValues { get; }
    }

    public interface IECArrayValue
    {
        int Count { get; }
        IECPropertyValue this[int index] { get; }
        void SetStrings(IEnumerable<string> values);
    }
}

namespace Bentley.DgnPlatformNET.DgnEC
{
    public interface IDgnECInstance
    {
        IECClass ClassDefinition { get; }
        void SetString(string accessString, string value);
        void SetInteger(string accessString, int value);
        IECArrayValue GetOrCreateArray(string accessString);
        IECPropertyValue GetPropertyValue(string accessString);
        void ScheduleChanges(Element element);
    }

    public class CustomItemHost
    {
        private readonly Element element;

        public CustomItemHost(Element element, bool allowManaged) { this.element = element; }

        public IList<IDgnECInstance> CustomItems => element.Items.Cast<IDgnECInstance>().ToList();

        public IDgnECInstance GetCustomItem(string libraryName, string itemTypeName) =>
            element.Items.Find(i => i.Type.Library.Name.Equals(libraryName, StringComparison.OrdinalIgnoreCase)
                                 && i.Type.Name.Equals(itemTypeName, StringComparison.OrdinalIgnoreCase));

        /// <summary>Attaches a new instance of the item type to the element.</summary>
        public IDgnECInstance ApplyCustomItem(ItemType itemType, bool scheduleChanges)
        {
            // The new instance joins the element's Items at once, and scheduleChanges is ignored.
            // In MicroStation a scheduled instance reaches the element only when the element is
            // next written, for example by ReplaceInModel.
            var instance = new ItemInstance(itemType);
            element.Items.Add(instance);
            return instance;
        }
    }

    /// <summary>Item values by property name; an instance is already on its element, so ScheduleChanges has nothing to do.</summary>
    internal class ItemInstance : IDgnECInstance
    {
        internal readonly ItemType Type;
        private Dictionary<string, object> values = new Dictionary<string, object>();

        internal ItemInstance(ItemType type) { Type = type; }

        public IECClass ClassDefinition => Type;

        public void SetString(string accessString, string value) => values[accessString] = value;

        public void SetInteger(string accessString, int value) => values[accessString] = value;

        public IECArrayValue GetOrCreateArray(string accessString)
        {
            if (!(values.TryGetValue(accessString, out var value) && value is ArrayValue array))
                values[accessString] = array = new ArrayValue();
            return array;
        }

        public IECPropertyValue GetPropertyValue(string accessString) =>
            values.TryGetValue(accessString, out var value) ? new PropertyValue(value) : null;

        /// <summary>
        /// Does nothing here, where MicroStation queues the instance's changes for the element's
        /// next write.
        /// </summary>
        public void ScheduleChanges(Element element) { }

        internal ItemInstance Copy()
        {
            var copy = (ItemInstance)MemberwiseClone();
            copy.values = values.ToDictionary(v => v.Key, v => v.Value is ArrayValue a ? new ArrayValue(a.Items) : v.Value);
            return copy;
        }

        public override string ToString() =>
            Type.Name + "{" + string.Join(", ", Type.Properties.Where(p => values.ContainsKey(p.PropertyName))
                                                     .Select(p => p.PropertyName + "=" + Format(values[p.PropertyName]))) + "}";

        private static string Format(object value) =>
            value is ArrayValue a ? "[" + string.Join(", ", a.Items.Select(Format)) + "]" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    internal class PropertyValue : IECPropertyValue
    {
        private readonly object value;
        internal PropertyValue(object value) { this.value = value; }

        public string StringValue => Convert.ToString(value, CultureInfo.InvariantCulture);
        public int IntValue => Convert.ToInt32(value, CultureInfo.InvariantCulture);
        public IECArrayValue ContainedValues => value as ArrayValue;
    }

    internal class ArrayValue : IECArrayValue
    {
        internal readonly List<object> Items;

        internal ArrayValue(IEnumerable<object> items = null) { Items = items?.ToList() ?? new List<object>(); }

        public int Count => Items.Count;
        public IECPropertyValue this[int index] => new PropertyValue(Items[index]);

        public void SetStrings(IEnumerable<string> values)
        {
            Items.Clear();
            Items.AddRange(values);
        }
    }
}
