/*
 * Reads the standards table ordered by OrderID, then Name, adds each row as a Standard child and
 * loads its categories at once, so the whole tree below is built when LoadStandards returns; Save
 * passes on to the children.
 */
namespace ContentBase
{
    /// <summary>
    /// The standards of the browser database, in their order.
    /// </summary>
    public class ListStandards : DisplayObjectBase
    {
        public void LoadStandards()
        {
            using (DbRecordset rs = new DbRecordset(Database))
            {
                if (rs.Open("select * from [standards] order by [OrderID], [Name]"))
                {
                    while (!rs.IsEOF())
                    {
                        Standard std = new Standard(rs);
                        // The standard is added before LoadStandard runs, since LoadStandard reads
                        // through Database, which the Standard constructor does not set.
                        AddChild(std);
                        std.LoadStandard();
                        rs.MoveNext();
                    }
                }
            }
        }

        public override void InitConfigurableItems()
        {
        }

        public override bool Save()
        {
            return SaveChildren();
        }

        public override bool IsStandards
        {
            get { return true; }
        }

        public override bool SupportsCustomProperties
        {
            get { return true; }
        }
    }
}
