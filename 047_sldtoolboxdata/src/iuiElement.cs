using System;
namespace sldtoolboxdata
{
    /// <summary>
    /// Summary description for IUiElement.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9AB5B82D-8D4B-41ab-8D57-0AD6893DAABE")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IUiElement
    {
        /// <summary>
        /// The description for this param in the form.
        /// </summary>
        string Description
        {
            get;
        }

        /// <summary>
        /// The RuleDisplayTypeEnum for this element.
        /// </summary>
        RuleDisplayTypeEnum DisplayType
        {
            get;
        }

        /// <summary>
        /// The ISolveValues object, which is all the different param values
        /// that this element can possess.
        /// </summary>
        ISolveValues Values
        {
            // The values this element can take; the one flagged IsCurrent is the current one.
            get;
        }

        /// <summary>
        /// Whether or not this element has a default value.  
        /// </summary>
        bool HasDefaultValue
        {
            // Check this before reading DefaultValue.
            get;
        }

        /// <summary>
        /// The default value for this element.
        /// </summary>
        string DefaultValue
        {
            get;
        }

        /// <summary>
        /// The ID of this element.
        /// </summary>
        int ID
        {
            // Pass this ID to IToolboxSolver.Resolve when this element changes.
            get;
        }

    }
}
