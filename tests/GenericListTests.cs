/*
 * Tests the collection helpers: shuffling, batching, DataTable conversion, indexed ForEach_,
 * AddIfNotExists_, and MapToType_, which fills properties from a dictionary.
 */
using System.Globalization;
using Xunit;

public class GenericListTests
{
    public enum Color { Red, Blue }

    public class Row
    {
        public string Name { get; set; }
        public int? Count { get; set; }
        public double Price { get; set; }
        public Color Color { get; set; }
        public Color? Second { get; set; }
    }

    [Fact]
    public void Shuffle_gives_a_permutation()
    {
        var input = Enumerable.Range(1, 20).ToArray();
        var shuffled = input.Shuffle_(new Random(3)).ToList();
        Assert.Equal(input, shuffled.OrderBy(x => x));
        // With seed 3 the permutation must differ from the sorted input.
        Assert.NotEqual(input, shuffled);
    }

    [Fact]
    public void DivideByBatchSize_leaves_the_rest_in_the_last_batch()
    {
        var items = Enumerable.Range(1, 7).ToList();
        // Seven items in batches of three give 3, 3 and 1.
        Assert.Equal(new[] { 3, 3, 1 }, items.DivideByBatchSize_(3).Select(b => b.Count));
        Assert.Equal(new[] { 3, 3, 1 }, items.ToArray().DivideByBatchSize_(3).Select(b => b.Length));
        // Through the ICollection form, the last batch still holds the seventh item.
        Assert.Equal(new[] { 7 }, ((ICollection<int>)new HashSet<int>(items)).DivideByBatchSize_(3).Last().ToArray());
        Assert.Throws<ArgumentOutOfRangeException>(() => items.DivideByBatchSize_(0));
    }

    [Fact]
    public void ConvertToDataTable_makes_columns_of_underlying_types_and_DBNull_for_null()
    {
        var table = new List<Row> { new Row { Name = "a", Count = 2 }, new Row { Name = "b" } }.ConvertToDataTable_();
        // Columns follow property order. The int? Count becomes an int column, and a null value
        // becomes DBNull.
        Assert.Equal(new[] { "Name", "Count", "Price", "Color", "Second" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(typeof(int), table.Columns["Count"].DataType);
        Assert.Equal(2, table.Rows[0]["Count"]);
        Assert.Equal(DBNull.Value, table.Rows[1]["Count"]);
    }

    [Fact]
    public void ForEach_passes_indexes_and_AddIfNotExists_adds_once()
    {
        var seen = new List<string>();
        new List<string> { "a", "b" }.ForEach_((item, i) => seen.Add(item + i));
        Assert.Equal(new[] { "a0", "b1" }, seen);

        Assert.True(seen.AddIfNotExists_("c"));
        Assert.False(seen.AddIfNotExists_("c"));
        Assert.Equal(3, seen.Count);
    }

    [Fact]
    public void MapToType_converts_by_culture_parses_enums_and_skips_unknown_keys()
    {
        var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        // A comma decimal separator makes "1,5" read as 1.5.
        culture.NumberFormat.NumberDecimalSeparator = ",";
        // Missing has no matching property and must be skipped without an error. Enum texts parse
        // into both Color and Color?.
        var values = new Dictionary<string, object> { ["Name"] = "a", ["Price"] = "1,5", ["Color"] = "Blue", ["Second"] = "Blue", ["Count"] = "4", ["Missing"] = 1 };
        var row = values.MapToType_<Row>(culture);
        Assert.Equal("a", row.Name);
        Assert.Equal(1.5, row.Price);
        Assert.Equal(Color.Blue, row.Color);
        Assert.Equal(Color.Blue, row.Second);
        Assert.Equal(4, row.Count);

        // Null values leave the nullable properties null.
        var empty = new Dictionary<string, object> { ["Count"] = null, ["Second"] = null }.MapToType_<Row>();
        Assert.Null(empty.Count);
        Assert.Null(empty.Second);
    }
}
