namespace JCQuickMerge.Enums
{
    public static class TemplateTypeEnum
    {
        public enum TemplateType
        {
            Text
        }

        /// <summary>
        /// The number stored in the project file for a template type.
        /// </summary>
        public static int Value(this TemplateType templateType)
        {
            return (int)templateType;
        }
    }
}
