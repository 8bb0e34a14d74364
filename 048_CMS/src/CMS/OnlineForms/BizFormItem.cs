using System;
using System.Linq;
using System.Xml.Linq;

using CMS.DataEngine;

namespace CMS.OnlineForms
{
    /// <summary>
    /// Record of an on-line form, kept in the table of the form's data class.
    /// </summary>
    public class BizFormItem : BaseInfo
    {
        /// <summary>
        /// Form of the record.
        /// </summary>
        public BizFormInfo BizFormInfo
        {
            get;
            private set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="formInfo">Form of the record</param>
        public BizFormItem(BizFormInfo formInfo)
            : base(GetTypeInfo(formInfo))
        {
            BizFormInfo = formInfo;
        }


        /// <summary>
        /// Inserts the record, raising <see cref="BizFormItemEvents.Insert"/> around it.
        /// </summary>
        public override void Insert()
        {
            using (var h = BizFormItemEvents.Insert.StartEvent(this))
            {
                if (h.CanContinue())
                {
                    base.Insert();
                }

                h.FinishEvent();
            }
        }


        /// <summary>
        /// Type information of the records: the form's data class with its primary key field.
        /// </summary>
        private static ObjectTypeInfo GetTypeInfo(BizFormInfo formInfo)
        {
            var dataClass = DataClassInfoProvider.GetDataClassInfo(formInfo.FormClassID);
            string idColumn = XElement.Parse(dataClass.ClassFormDefinition).Elements("field")
                                      .Where(field => String.Equals((string)field.Attribute("isPK"), "true", StringComparison.OrdinalIgnoreCase))
                                      .Select(field => (string)field.Attribute("column"))
                                      .FirstOrDefault();

            return new ObjectTypeInfo(null, "bizformitem." + dataClass.ClassName.ToLowerInvariant(), dataClass.ClassName, idColumn, null, null, null, null, null, null, null, null);
        }
    }
}
