/*
 * Packs a key/value map into the nested generic-object shape the task's CustomFields expects. The
 * outer "TaskCustomFields" object holds one OBJECT field named "c", and that field wraps the
 * "TaskCustomFieldsc" object holding one STRING field per entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect.CustomFields
{
    /// <summary>
    /// Writes custom field values into a task, in the custom field package "c" (the fields that
    /// ROQL names Task.CustomFields.c.&lt;name&gt;).
    /// </summary>
    internal class SetCustomField
    {
        private const string PACKAGE_NAME = "c";
        private const string TASK_CUSTOM_FIELDS_TYPE = "TaskCustomFields";

        public static void SetCustomFieldValues(Task task, Dictionary<string, string> customFields)
        {
            // Null or empty input leaves task.CustomFields exactly as it was.
            if (customFields == null || customFields.Count == 0)
            {
                return;
            }

            // Every value is sent as a string. Items and ItemsElementName are parallel arrays, so
            // each value needs a StringValue tag at the same index. Setting dataTypeSpecified
            // makes XmlSerializer write the dataType attribute. For example, {"reason":"Billing"}
            // becomes a field named "reason" with StringValue "Billing".
            var fields = customFields.Select(pair => new GenericField
            {
                name = pair.Key,
                dataType = DataTypeEnum.STRING,
                dataTypeSpecified = true,
                DataValue = new DataValue { Items = new object[] { pair.Value }, ItemsElementName = new[] { ItemsChoiceType.StringValue } }
            }).ToArray();

            var package = new GenericObject
            {
                ObjectType = new RNObjectType { TypeName = TASK_CUSTOM_FIELDS_TYPE + PACKAGE_NAME },
                GenericFields = fields
            };

            // This replaces any custom fields already on the task rather than merging with them.
            task.CustomFields = new GenericObject
            {
                ObjectType = new RNObjectType { TypeName = TASK_CUSTOM_FIELDS_TYPE },
                GenericFields = new[]
                {
                    new GenericField
                    {
                        name = PACKAGE_NAME,
                        dataType = DataTypeEnum.OBJECT,
                        dataTypeSpecified = true,
                        DataValue = new DataValue { Items = new object[] { package }, ItemsElementName = new[] { ItemsChoiceType.ObjectValue } }
                    }
                }
            };
        }
    }
}
