/*
 * Top-level collection of hole wizard standards. The constructor reads the standards table,
 * ordered by OrderId and then name, and adds one HwStandard per row that has holes. The class also
 * finds an unused USER table prefix, and copies or deletes a standard through StandardCreator
 * while a progress window and wait cursor are shown.
 */
using System;
using System.Collections.Generic;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    public class HwStandards : HwBase
    {
        public HwStandards(DbDatabase db, HwTopNode parent)
            : base(db, parent)
        {
            Name = "Hole Wizard Standards";
            //load standards
            using (RsStandards rs = new RsStandards(Database, "Select * from standards where [hasholes]=true order by [OrderId], [name]", true))
            {
                while (!rs.IsEOF())
                {
                    Children.Add(new HwStandard(Database, rs, this));
                    rs.MoveNext();
                }
            }
        }

        public override void InitConfigurableItems()
        {
            
        }

        /// <summary>
        /// Get unique prefix for the standard tables.
        /// </summary>
        /// <returns></returns>
        public string GetNewStandardPrefix()
        {
            // Tries USER0_, USER1_ and so on, rescanning all standards after each increment. It
            // returns the first prefix that no existing standard prefix starts with; for example,
            // if USER0_ and USER1_ are taken, it returns USER2_.
            int nPrefix = 0;
            bool needNew = true;
            string prefix = "USER" + nPrefix.ToString() + "_";
            while (needNew)
            {
                needNew = false;
                prefix = "USER" + nPrefix.ToString() + "_";
                foreach (HwStandard std in Children)
                {
                    if (std.StandardPrefix.StartsWith(prefix))
                    {
                        needNew = true;
                        nPrefix += 1;
                        break;
                    }
                }
            }
            return prefix;
        }

        /// <summary>
        /// Lets other classes raise a property change on this node for the property named p.
        /// </summary>
        internal void RefreshProperty(string p)
        {
            OnPropertyChanged(p);
        }

        public bool CopyStandard(HwStandard stdToCopy, string sNewStandardName)
        {
            try
            {
                foreach (HwStandard std in Children)
                {
                    // The comparison ignores case, so "ISO" and "iso" count as the same name.
                    if (sNewStandardName.Equals(std.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        TbMessageBox.ShowByKey(ResourceStrings.errDuplicateStandardName);
                        return false;
                    }
                }

                // Names containing characters that are invalid in file names, or ending with a
                // dot, are refused.
                if ((sNewStandardName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0) ||
                    (sNewStandardName.EndsWith(".")))
                {
                    TbMessageBox.ShowByKey(ResourceStrings.errInvalidStandardName);
                    return false;
                }

                WindowStandardCreator wsc = new WindowStandardCreator(this, true);
                wsc.StandardName = sNewStandardName;
                wsc.Show();
                StandardCreator stdCreator = new StandardCreator(this);
                string sErr = string.Empty;
                using (new WaitCursor())
                {
                    // A failed copy is shown to the user and the method still returns true. False
                    // comes only from a duplicate or invalid name, or from an exception.
                    if (!stdCreator.CopyStandard(stdToCopy, sNewStandardName, ref sErr))
                    {
                        TbMessageBox.Show("Error occurred creating standard: " + sErr);
                    }
                }               
                           
                wsc.Close();
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        public bool DeleteStandard(HwStandard stdToDelete, bool bDeleteParts)
        {
            try
            {
                WindowStandardCreator wsc = new WindowStandardCreator(this, false);
                wsc.StandardName = stdToDelete.Name;
                wsc.DeleteParts = bDeleteParts;
                wsc.Show();
                StandardCreator stdCreator = new StandardCreator(this);
                string sErr = String.Empty;
                using (new WaitCursor())
                {
                    if (!stdCreator.DeleteStandard(stdToDelete, bDeleteParts, ref sErr))
                    {
                        TbMessageBox.Show("Error occurred removing standard: " + sErr);
                    }
                    // The standard is removed from Children even when StandardCreator reports an
                    // error.
                    Children.Remove(stdToDelete);
                }
                wsc.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
