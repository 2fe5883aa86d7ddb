/*
 * Carries the app name and version read from the update JSON.
 */
namespace JCQuickMerge.Models
{
    internal class UpdateInfoModel
    {
        public string AppName { get; set; }
        public string AppVersion { get; set; }
    }
}
