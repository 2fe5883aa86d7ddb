/*
 * Holds the number of rows to skip and filter strings keyed by integer.
 */
using JCQuickMerge.Enums;

namespace JCQuickMerge.Models
{
    public class FilterModel 
    {
        public int SkipRows { get; set; } = 0;
        public Dictionary<int, string> ColumnFilters { get; set; } = new Dictionary<int, string>();
    }
}
