using System.Collections.Generic;
using sldtoolboxdata;

namespace ralrovik
{
	/// <summary>
	/// Use this class to convert a ToolBox file to 1700.
	/// </summary>
	partial class ConvertToVer1700 : ToolboxUpdate
	{
		/// <summary>
		/// Queues a properties-table row for the 1700 upgrade. The tf, tuf1701 and updateManager
		/// parameters are not read here.
		/// </summary>
		private void addHasCommentExpressionRowInPropertyTable(ToolboxFile tf, 
			ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList,
			ToolboxUpdateManager updateManager)
		{
			// Add the row.
			List<FieldValue> fvList = new List<FieldValue>();
			fvList.Add(new FieldValue("name", "TBOX_HasCommentExpression"));
			fvList.Add(new FieldValue("value", "false"));
			// The "name='TBOX_HasCommentExpression'" string is the condition that picks out the
			// row this entry applies to.
			toolBox1700UpdateList.Add(new updateList1700("properties", 
				"name='TBOX_HasCommentExpression'", fvList));
		}
	}
}
