/*
 * Holds a saved merge project: template text and type, the data file with its sheet name and id,
 * the row filters, and switches for trimming fields, ignoring empty rows and blanking nulls. Each
 * switch is on by default. FileHelper.LoadProjectFromFile fills it from JSON.
 */
using JCQuickMerge.Enums;

namespace JCQuickMerge.Models
{
    public class ProjectFileModel
    {
        public FilterModel FilterData { get; set; } = new FilterModel();
        public string TemplateData { get; set; } = "";
        public int TemplateType { get; set; } = TemplateTypeEnum.Value(TemplateTypeEnum.TemplateType.Text);
        public string DataFile { get; set; } = "";
        public string DataFileSheetName { get; set; } = "";
        public int DataFileSheetId { get; set; } = 0;

        public bool TrimFields { get; set; } = true;

        public bool IgnoreEmptyRows { get; set; } = true;

        public bool ConvertNullToBlank { get; set; } = true;

        public ProjectFileModel()
        {

        }

        /// <summary>
        /// TemplateType and the three switches keep their default values.
        /// </summary>
        public ProjectFileModel(FilterModel filterData, string templateData, string dataFile="", int tabId = 0, string tabName= "")
        {
            FilterData = filterData;
            TemplateData = templateData;
            DataFile = dataFile;
            DataFileSheetId = tabId;
            DataFileSheetName = tabName;
        }
    }
}
