/*
 * Builds a board-shaped part by driving a running CAD application through its COM interface,
 * mostly with members looked up by name at run time. A caller first attaches to the application
 * and then creates a part, which also picks the reference sketch plane. CreateBottomPlane then
 * adds a plane offset by the board thickness, and DrawLoop and DrawHoles sketch outlines and holes
 * on those planes and extrude or cut them. The application, the current part, the sketch plane
 * name and the bottom plane are held in fields that these earlier calls fill in. Most public
 * methods catch every exception and return false instead of throwing.
 */
using cw5UDTDEF;
using System;
using SolidWorks.Interop.sldworks;

namespace cw5SWFunc
{
    public class clsSWFunc
    {
        // SolidWorks interface variables
        private BelnezoWorks swApp;
        /// <summary>
        /// The part that CreateSWPart creates and that every drawing method sketches into. CleanUp
        /// sets it to null.
        /// </summary>
        private PartDoc swPartDoc;
        /// <summary>
        /// The offset plane stored by CreateBottomPlane. DrawLoop selects it directly, so it must
        /// exist before DrawLoop is asked to draw on that side; otherwise the late-bound call on
        /// null throws and DrawLoop returns false.
        /// </summary>
        private RefPlane BottomPlane;
        // Need UDTDEF to determine the hole units
        private clsUDTDEF objUDTDEF;

        /// <summary>
        /// The document type code of the active document, recorded by ConnecttoSW and compared with
        /// swModelType.
        /// </summary>
        private long ActiveModelType;
        /// <summary>
        /// The user's default part template, read when attaching. CreateSWPart uses it when no
        /// template name is passed.
        /// </summary>
        private string sPartTemplateName;
        /// <summary>
        /// The name of the reference plane that sketches start from. It stays null until
        /// CreateSWPart fills it, and later calls keep the first name found.
        /// </summary>
        private string SketchPlaneName;
        /// <summary>
        /// Thirty-six values that SetComponentColour indexes by the first character of a feature
        /// name. Entries 26 to 35 all hold the same value.
        /// </summary>
        private long[] ComponentColours;
        // 13/9/11
        private bool IsLicensed;
        // Licensing variables
        private const int API_LICREQUEST_CHECKOUT = 0x0A00;
        private const int API_LICREQUEST_CHECKIN = 0x0A05;
        private const int SWSEC_PRODID_CircuitWorks = 42;

        // SolidWorks preference and paper size values
        private const int swDefaultTemplatePart = 8;
        /// <summary>
        /// Preference identifier passed to the get and set toggle calls behind
        /// UseFullyDefinedSketches.
        /// </summary>
        private const int swSketchCreateFullyDefined = 11;
        /// <summary>
        /// Passed as the paper size argument whenever CreateSWPart opens a document from a
        /// template.
        /// </summary>
        private const int swDwgPaperAsize = 0;

        // Enum of models
        public enum swModelType
        {
            swNothing,
            swPart,
            swAssy,
            swDwg
        }

        /// <summary>
        /// Creates the helper object and fills the colour table. Index 0 also matches the fallback
        /// value that SetComponentColour returns when it fails.
        /// </summary>
        public clsSWFunc()
        {
            //constructor - just provide instance of clsUDTDEF
            objUDTDEF = new clsUDTDEF();
            ComponentColours = new long[36];
            ComponentColours[0] = 0x8080FF;
            ComponentColours[1] = 0x8000;
            ComponentColours[2] = 0xC080FF;
            ComponentColours[3] = 0x76D538;
            ComponentColours[4] = 0xCBFF;
            ComponentColours[5] = 0xB11E;
            ComponentColours[6] = 0x122D;
            ComponentColours[7] = 0xC180;
            ComponentColours[8] = 0xFF0080;
            ComponentColours[9] = 0xC08080;
            ComponentColours[10] = 0x9100;
            ComponentColours[11] = 0xCD9B3;
            ComponentColours[12] = 0x66EFF;
            ComponentColours[13] = 0x80CF1F;
            ComponentColours[14] = 0xDC88;
            ComponentColours[15] = 0xD9209;
            ComponentColours[16] = 0x116E3F;
            ComponentColours[17] = 0x8A893;
            ComponentColours[18] = 0x983;
            ComponentColours[19] = 0x5C69;
            ComponentColours[20] = 0xA5052;
            ComponentColours[21] = 0x6422;
            ComponentColours[22] = 0x15B71;
            ComponentColours[23] = 0x1C065;
            ComponentColours[24] = 0x1E55;
            ComponentColours[25] = 0x726A3;
            ComponentColours[26] = 0x14C;
            ComponentColours[27] = 0x14C;
            ComponentColours[28] = 0x14C;
            ComponentColours[29] = 0x14C;
            ComponentColours[30] = 0x14C;
            ComponentColours[31] = 0x14C;
            ComponentColours[32] = 0x14C;
            ComponentColours[33] = 0x14C;
            ComponentColours[34] = 0x14C;
            ComponentColours[35] = 0x14C;
        }

        /// <summary>
        /// Stores the caller's application object for later calls, makes it visible, hides its
        /// status bar (CleanUp shows it again) and caches the default part template. Any exception
        /// during these steps gives false. The stored reference may still have been replaced even
        /// when false is returned.
        /// </summary>
        public bool AttachtoSW(ref BelnezoWorks swAppIn)
        {
            //remove error handler
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            //attempt to attach to running instance
            try
            {
                swApp = swAppIn;
                swApp.Visible = true;
                // Hidden while the part is being built. CleanUp is the only place shown that turns
                // the status bar back on.
                swApp.DisplayStatusBar(false);
                // A failure here still leaves swApp set, but the method returns false.
                sPartTemplateName = swApp.GetUserPreferenceStringValue(swDefaultTemplatePart);
                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                //could not attach!
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                // The VB error state is set and then cleared at once, so callers see only the
                // boolean result.
                return false;
            }
        }

        /// <summary>
        /// Writes the application's interface language into the ref argument and returns true. If
        /// the call throws, the method returns false and leaves Language unchanged.
        /// </summary>
        public bool GetSWLang(ref string Language)
        {
            // Gets the user interface language

            // remove error handler
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                Language = swApp.GetCurrentLanguage();
                // A null or empty language string is replaced by "english", so callers never get
                // an empty value on success.
                if (string.IsNullOrEmpty(Language))
                {
                    Language = "english";
                }
                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Asks the application's frame object for its window handle through a late-bound GetHWnd
        /// call and converts the result to a long. Returns false if swApp is unset or the call
        /// fails.
        /// </summary>
        public bool GetSwHWND(ref long WindowHandle)
        {
            // What is the handle to SolidWorks' window?

            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                WindowHandle = Microsoft.VisualBasic.CompilerServices.Conversions.ToLong(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swApp.Frame(), null, "GetHWnd", new object[] { }, null, null, null));
                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Opens a new part, gives it a title, sets its visibility and, on the first successful
        /// call, finds the sketch plane from Alignment. Alignment is passed by reference but is
        /// only read here.
        /// </summary>
        public bool CreateSWPart(string PartNameIn, bool ShowPart, ref byte Alignment, string TemplateName = "")
        {
            // Generates a new part document in SolidWorks

            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                // Cleared first, so a failure partway through leaves no stale part from an earlier
                // call.
                swPartDoc = null;

                //if no app then create one!
                if ((swApp == null))
                {
                    // If nothing has been attached, an application instance is created by its
                    // registered name. In that case sPartTemplateName is still unset, so the
                    // NewPart route below is taken.
                    swApp = (BelnezoWorks)Microsoft.VisualBasic.Interaction.CreateObject("BelnezoWorks.Application", "");
                }

                // The template is chosen in this order: the TemplateName argument, then the cached
                // default template, then a plain NewPart. For example, with TemplateName empty and
                // no cached template, NewPart is called.
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(TemplateName, "", false) == 0)
                {
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(sPartTemplateName, "", false) == 0)
                    {
                        swPartDoc = (PartDoc)swApp.NewPart();
                    }
                    else
                    {
                        swPartDoc = (PartDoc)swApp.NewDocument(sPartTemplateName, swDwgPaperAsize, 0.0, 0.0);
                    }
                }
                else
                {
                    swPartDoc = (PartDoc)swApp.NewDocument(TemplateName, swDwgPaperAsize, 0.0, 0.0);
                }

                // If a template-based document came back as null, the method falls back to a
                // default new part instead of failing.
                if ((swPartDoc == null))
                {
                    swPartDoc = (PartDoc)swApp.NewPart();
                }

                // Set title & model properties
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "settitle2", new object[] { PartNameIn }, null, null, new bool[] { true }, true);
                // Both this call and the title call before it are late-bound, so a misspelled
                // member name only shows up at run time, as a caught exception.
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "SetAddToDB", new object[] { true }, null, null, null, true);

                // Set visibility
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(swPartDoc, null, "Visible", new object[] { ShowPart }, null, null);

                // Determine name of selected reference plane
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(SketchPlaneName, "", false) == 0)
                {
                    // Runs only while SketchPlaneName is empty. If GetSketchPlaneName fails it
                    // returns "", so the next CreateSWPart call tries again; once a name is found,
                    // later Alignment values are ignored.
                    SketchPlaneName = GetSketchPlaneName(Alignment);
                }

                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                //an error occurred, return false
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Sketches every loop whose FilterStatus is 0 as one sketch, made of lines, circles and
        /// arcs, on the reference plane or the bottom plane. The loops can be rotated and mirrored
        /// for the bottom side, and coordinates are offset and divided by 1000. The sketch is then
        /// either just closed, when the first loop's zHeight is 0, or extruded by that height.
        /// Named features get their colour and properties set afterwards.
        /// </summary>
        public bool DrawLoop(ref clsCADLoop[] LoopsIn, double XOffset, double YOffset, bool OnTop, double RotateAngle, string FeatureName, bool ReverseExtrudeDirn, bool ReverseRotationDirn, bool OveridePlane)
        {

            //**************** DrawLoop ****************
            //
            //   Takes series of beziers +/- arcs to feed
            //   swPartDoc CreateWireFrameLine function
            //   to acheive the boar shape. Then call SolidWorks's
            //   extruded features to create the boards and additional
            //   features as required
            //
            //**************** DrawLoop ****************


            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            // Points either at the caller's loop or at a rotated copy from RotateLoop. It is
            // cleared on both the success and the error path.
            clsCADLoop BoardLoop = null;

            try
            {
                // Becomes true once any segment has been sketched. It decides whether a feature is
                // made or the empty sketch is just closed.
                bool boolSectionBeginsOnReferencePlane = false;
                // Passed as the mark argument when the bottom plane is selected.
                long lngRefPlane = 0L;
                // Stays 0 unless an extrusion succeeds. The zero-height branch below therefore
                // always applies colour 0.
                long lngComponentColour = 0L;
                // 13/9/11 - dim vars
                double x1 = 0.0;
                double x2 = 0.0;
                double y1 = 0.0;
                double y2 = 0.0;
                double rad = 0.0;
                double ctrX = 0.0;
                double ctrY = 0.0;

                // Is the offset on top?
                if ((OveridePlane == false))
                {
                    // Normally the top side draws on BottomPlane and the bottom side on the named
                    // reference plane. OveridePlane swaps these two choices.
                    if (OnTop)
                    {
                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(BottomPlane, null, "Select2", new object[] { false, lngRefPlane }, null, null, new bool[] { false, true }, true);
                    }
                    else
                    {
                        SelectPlaneByName(SketchPlaneName);
                    }
                }
                else
                {
                    if ((OnTop == false))
                    {
                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(BottomPlane, null, "Select2", new object[] { false, lngRefPlane }, null, null, new bool[] { false, true }, true);
                    }
                    else
                    {
                        SelectPlaneByName(SketchPlaneName);
                    }
                }

                // Start new sketch
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "InsertSketch2", new object[] { true }, null, null, null, true);

                // Loop through all the objects in LoopsIn creating lines and
                // skipping the ones marked by beziertofilter()
                for (int I = 0; I <= LoopsIn.GetUpperBound(0); I++)
                {
                    // Only loops with FilterStatus 0 are drawn; any other value skips the whole
                    // loop.
                    if ((LoopsIn[I].FilterStatus == 0))
                    {
                        // RotateLoop returns a new loop, so the caller's segments are not changed
                        // by the rotation.
                        if ((RotateAngle != 0.0))
                        {
                            BoardLoop = RotateLoop(ref LoopsIn[I], RotateAngle, OnTop, ReverseRotationDirn);
                        }
                        else
                        {
                            BoardLoop = LoopsIn[I];
                        }

                        // The bound is read from the LineSegments array, while RotateLoop builds
                        // its copy from nLineSegments.
                        for (int J = 0; J <= BoardLoop.LineSegments.GetUpperBound(0); J++)
                        {
                            // Is this a line or an arc?
                            if (OnTop)
                            {
                                // Offsets and coordinates are divided by 1000 before they reach
                                // the sketch calls. For example, x1 = 10 with XOffset = 5 gives
                                // 0.015 on the top side.
                                x1 = (BoardLoop.LineSegments[J].x1 + XOffset) / 1000.0;
                                x2 = (BoardLoop.LineSegments[J].x2 + XOffset) / 1000.0;
                            }
                            else
                            {
                                // On the bottom side x is mirrored before the offset is added, so
                                // the same x1 = 10 and XOffset = 5 gives (-10 + 5) / 1000 =
                                // -0.005.
                                x1 = (-BoardLoop.LineSegments[J].x1 + XOffset) / 1000.0;
                                x2 = (-BoardLoop.LineSegments[J].x2 + XOffset) / 1000.0;
                            }

                            // y is never mirrored; only x changes sign between the two sides.
                            y1 = (BoardLoop.LineSegments[J].y1 + YOffset) / 1000.0;
                            y2 = (BoardLoop.LineSegments[J].y2 + YOffset) / 1000.0;
                            // IncludeAngle is in degrees and selects the shape: 0 draws a line,
                            // 360 draws a circle from the two points, and any other value draws an
                            // arc whose sign gives its direction.
                            rad = BoardLoop.LineSegments[J].IncludeAngle;
                            // The exact comparisons mean that 359.9999 or -360 are drawn as arcs,
                            // not as a circle.
                            if ((rad == 0.0))
                            {
                                // Draw a line from pt1 to pt2
                                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateLineVB", new object[] { x1, y1, 0, x2, y2, 0 }, null, null, new bool[] { true, true, false, true, true, false }, true);
                            }
                            else if ((rad == 360.0))
                            {
                                // Circle
                                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateCircle2", new object[] { x1, y1, 0.0, x2, y2, 0.0 }, null, null, new bool[] { true, true, false, true, true, false }, true);
                            }
                            else
                            {
                                // Mirroring x reverses orientation, so the direction handed to
                                // ArcCentre and CreateArc2 is swapped on the bottom side. A
                                // negative angle gives -1 on top and 1 underneath.
                                if ((OnTop))
                                {
                                    if ((rad < 0))
                                    {
                                        // ArcCentre gets the angle's magnitude and the direction
                                        // separately. Its boolean result is ignored, so on failure
                                        // ctrX and ctrY keep their previous values.
                                        ArcCentre(x1, y1, x2, y2, System.Math.Abs(rad), -1, ref ctrX, ref ctrY);
                                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateArc2", new object[] { ctrX, ctrY, 0.0, x1, y1, 0.0, x2, y2, 0.0, -1 }, null, null, new bool[] { true, true, false, true, true, false, true, true, false, false }, true);
                                    }
                                    else
                                    {
                                        ArcCentre(x1, y1, x2, y2, System.Math.Abs(rad), 1, ref ctrX, ref ctrY);
                                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateArc2", new object[] { ctrX, ctrY, 0.0, x1, y1, 0.0, x2, y2, 0.0, 1 }, null, null, new bool[] { true, true, false, true, true, false, true, true, false, false }, true);
                                    }
                                }
                                else
                                {
                                    // Mirror image of the top-side branch: here a negative angle
                                    // uses direction 1 and a positive angle uses -1.
                                    if ((rad < 0))
                                    {
                                        ArcCentre(x1, y1, x2, y2, System.Math.Abs(rad), 1, ref ctrX, ref ctrY);
                                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateArc2", new object[] { ctrX, ctrY, 0.0, x1, y1, 0.0, x2, y2, 0.0, 1 }, null, null, new bool[] { true, true, false, true, true, false, true, true, false, false }, true);
                                    }
                                    else
                                    {
                                        ArcCentre(x1, y1, x2, y2, System.Math.Abs(rad), -1, ref ctrX, ref ctrY);
                                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateArc2", new object[] { ctrX, ctrY, 0.0, x1, y1, 0.0, x2, y2, 0.0, -1 }, null, null, new bool[] { true, true, false, true, true, false, true, true, false, false }, true);
                                    }
                                }
                            }

                            // Set after every drawn segment, including lines and circles.
                            boolSectionBeginsOnReferencePlane = true;
                        // do the loop for each linesegment, contiine...
                        }
                    }
                // skip if FilterStatus...
                }

                object objResult = null;

                // When nothing was sketched, the else branch only closes the empty sketch, and no
                // feature or properties are created.
                if ((boolSectionBeginsOnReferencePlane))
                {
                    // Only the first loop's zHeight counts, even when several loops are in one
                    // sketch. A zero height leaves a closed sketch and no solid.
                    if ((LoopsIn[0].zHeight == 0.0))
                    {
                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "InsertSketch2", new object[] { true }, null, null, null, true);
                        // In the zero-height case the feature name gets " [0]" appended, and the
                        // colour passed is still 0.
                        if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(FeatureName, "", false) != 0))
                        {
                            // The part's own material property values at indices 3 to 8 are passed
                            // back unchanged, so only the colour and the name change.
                            System.Array arrMaterialProperties = (System.Array)swPartDoc.MaterialPropertyValues;
                            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "SelectedFeatureProperties", new object[] { lngComponentColour, arrMaterialProperties.GetValue(3), arrMaterialProperties.GetValue(4), arrMaterialProperties.GetValue(5), arrMaterialProperties.GetValue(6), arrMaterialProperties.GetValue(7), arrMaterialProperties.GetValue(8), 0, 0, FeatureName + " [0]" }, null, null, new bool[] { true, true, true, true, true, true, true, false, false, false }, true);
                        }
                    }
                    else
                    {
                        // 5/3/13 - new SW2013 extrude parms :=(
                        {
                            // The four extrusion calls differ only in their third argument. It is
                            // true exactly when OnTop and ReverseExtrudeDirn differ: top and not
                            // reversed gives true, bottom and reversed gives true, and the other
                            // two cases give false.
                            if ((ReverseExtrudeDirn == false))
                            {
                                if ((OnTop))
                                {
                                    // The depth is zHeight divided by 1000. For example, a zHeight
                                    // of 1.6 gives 0.0016.
                                    objResult = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "FeatureManager", new object[] { }, null, null, null), null, "FeatureExtrusion", new object[] { true, false, true, false, false, LoopsIn[0].zHeight / 1000.0, 0, false, false, false, false, 0, 0, 0, 0, false, false, false, false, false }, null, null, null);
                                }
                                else
                                {
                                    objResult = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "FeatureManager", new object[] { }, null, null, null), null, "FeatureExtrusion", new object[] { true, false, false, false, false, LoopsIn[0].zHeight / 1000.0, 0, false, false, false, false, 0, 0, 0, 0, false, false, false, false, false }, null, null, null);
                                }
                            }
                            else if ((OnTop))
                            {
                                objResult = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "FeatureManager", new object[] { }, null, null, null), null, "FeatureExtrusion", new object[] { true, false, false, false, false, LoopsIn[0].zHeight / 1000.0, 0, false, false, false, false, 0, 0, 0, 0, false, false, false, false, false }, null, null, null);
                            }
                            else
                            {
                                objResult = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "FeatureManager", new object[] { }, null, null, null), null, "FeatureExtrusion", new object[] { true, false, true, false, false, LoopsIn[0].zHeight / 1000.0, 0, false, false, false, false, 0, 0, 0, 0, false, false, false, false, false }, null, null, null);
                            }

                            // A null result means no extrusion was made. The sketch is closed
                            // instead and the colour stays 0.
                            if ((objResult == null))
                            {
                                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "InsertSketch2", new object[] { true }, null, null, null, true);
                            }
                            else
                            {
                                // The colour is picked from the first character of FeatureName. An
                                // empty name makes SetComponentColour fall back to its default
                                // value.
                                lngComponentColour = SetComponentColour(FeatureName);
                            }

                            // Properties are applied to the current selection even when the
                            // extrusion failed, as long as a name was given.
                            if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(FeatureName, "", false) != 0))
                            {
                                System.Array arrMaterialProperties = (System.Array)swPartDoc.MaterialPropertyValues;
                                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "SelectedFeatureProperties", new object[] { lngComponentColour, arrMaterialProperties.GetValue(3), arrMaterialProperties.GetValue(4), arrMaterialProperties.GetValue(5), arrMaterialProperties.GetValue(6), arrMaterialProperties.GetValue(7), arrMaterialProperties.GetValue(8), 0, 0, FeatureName }, null, null, new bool[] { true, true, true, true, true, true, true, false, false, true }, true);
                            }
                        }
                    }
                }
                else
                {
                    // 3/4/10 - dont use selectionmanager as is fiddly alt on sw12
                    // need to test for selected sketch first ... else nothing can be selected
                    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "InsertSketch2", new object[] { true }, null, null, null, true);
                }

                // Release objects
                BoardLoop = null;

                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                //an error occurred, return false
                BoardLoop = null;

                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Sketches a circle for every hole that has FilterStatus 0 and the requested PlatingStyle,
        /// always on the named reference plane, then cuts them all with one cut feature and names
        /// it. The top and bottom planes play no part here, unlike in DrawLoop.
        /// </summary>
        public bool DrawHoles(ref clsIDFHole[] HolesIn, string FeatureName, clsIDFHole.HoleCategory IncludeType)
        {
            //*************** DrawHoles ***************

            // Takes circles with a radius and locations and uses
            // swPartDoc CreateWireFrameCircle to make
            // wireframe circles then a extruded cut profile to
            // remove the holes

            //*************** DrawHoles ***************

            //turn off the error handler
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            try
            {
                //set up variables
                bool CircleMade = false;
                // 13/9/11 - dim vars
                double Xpos = 0.0;
                // All three values are divided by 1000, and the diameter is also halved to give a
                // radius.
                double Ypos = 0.0;
                double Diameter = 0.0;

                // Select reference plane

                SelectPlaneByName(SketchPlaneName);

                // Start new sketch
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "InsertSketch", new object[] { }, null, null, null, true);

                // Loop through all the holes in HolesIn creating circles and
                // skipping the filtered ones
                for (int I = 0; I <= HolesIn.GetUpperBound(0); I++)
                {
                    // Both conditions must hold, so a call handles one plating category at a time.
                    // Holes in other categories are left for another call.
                    if ((HolesIn[I].FilterStatus == 0 && HolesIn[I].PlatingStyle == IncludeType))
                    {
                        Xpos = HolesIn[I].Xpos / 1000.0;
                        Ypos = HolesIn[I].Ypos / 1000.0;
                        // Dividing by 2000 turns a diameter into a radius after scaling. For
                        // example, 3.2 gives 0.0016.
                        Diameter = HolesIn[I].Diameter / 2000.0;

                        // Don't draw a hole with no radius!
                        if ((Diameter > 0.0))
                        {
                            // Only holes with a positive radius reach this call. Zero or negative
                            // diameters are skipped without error.
                            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "CreateCircleByRadius2", new object[] { Xpos, Ypos, 0, Diameter }, null, null, new bool[] { true, true, false, true }, true);
                            CircleMade = true;
                        }
                    }
                // skip if FilterStatus...
                }

                // The cut is made only when at least one circle was drawn. Otherwise the empty
                // sketch is closed and no feature appears.
                if (CircleMade)
                {
                    // Cut extrude to remove material from inside holes
                    // 7/3/13 - updated to support SW2013
                    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "FeatureManager", new object[] { }, null, null, null), null, "FeatureCut", new object[] { true, false, true, 1, 0, 0.01, 0.01, false, false, false, false, 0.01745329251994, 0.01745329251994, false, false, false, false, 0, 1, 1 }, null, null, null, true);
                    // Only the last argument, the feature name, is marked for writing back. The
                    // other values are fixed constants.
                    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "SelectedFeatureProperties", new object[] { 0, 0, 0, 0, 0, 0, 0, 1, 0, FeatureName }, null, null, new bool[] { false, false, false, false, false, false, false, false, false, true }, true);
                }
                else
                {
                    // 3/4/10 - dont use selectionmanager as is fiddly alt on sw12
                    // need to test for selected sketch first ... else nothing can be selected
                    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "InsertSketch", new object[] { }, null, null, null, true);
                }

                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                //an error occurred, return false
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Adds a plane parallel to the reference sketch plane, offset by the board thickness
        /// divided by 1000, and keeps it in BottomPlane for DrawLoop. It needs CreateSWPart to have
        /// set swPartDoc and SketchPlaneName first.
        /// </summary>
        public bool CreateBottomPlane(double BoardThickness)
        {

            //*************** CreateBottomPlane ***************

            //  Using the given BoardThickness and the Reference Surface
            //       plane, this creates a parallel plane for drawing the
            //       bottom board outline. Name polarities bottom's index is 2
            //       Top's is 1!

            //*************** CreateBottomPlane ***************

            //remove the error handler
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                // using the bottom of the board here
                // as reference surface is "centred"
                // therefore use boardthickness not halfboardthickness
                // create new plane
                SelectPlaneByName(SketchPlaneName);
                // Selecting the reference plane first matters because the offset plane is built
                // from the current selection. For example, a BoardThickness of 1.6 gives an offset
                // of 0.0016.
                object objReturnPlane = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "CreatePlaneAtOffset3", new object[] { BoardThickness / 1000.0, false, true }, null, null, null);
                // The cast throws if the call returned something other than a plane, and that
                // exception is turned into a false result.
                BottomPlane = (RefPlane)(objReturnPlane);

                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                //an error occurred, return false
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Makes the current part visible and zooms it to fit. Returns false when no part exists or
        /// any of the calls fails.
        /// </summary>
        public bool ShowPart()
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                // 25/11/14 - bring into foreground
                // doesnt seem to do anything
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "ResetBlockingState", new object[] { }, null, null, null, true);
                // Visibility is forced on here, whatever ShowPart value CreateSWPart was given.
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(swPartDoc, null, "Visible", new object[] { true }, null, null);

                // The zoom runs after the part is made visible.
                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "ViewZoomtofit2", new object[] { }, null, null, null, true);
                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Reads and writes the application's preference for creating fully defined sketches. There
        /// is no catch here, so a missing swApp or a failing call reaches the caller as an
        /// exception.
        /// </summary>
        public bool UseFullyDefinedSketches
        {
            get { return swApp.GetUserPreferenceToggle(swSketchCreateFullyDefined); }
            set { swApp.SetUserPreferenceToggle(swSketchCreateFullyDefined, value); }
        }

        /// <summary>
        /// Shows the status bar again and drops the part reference, but leaves swApp attached. The
        /// finally block clears swPartDoc even when the status bar call throws; that exception
        /// still reaches the caller.
        /// </summary>
        public void CleanUp()
        {
            //cleanup the apps - Dont close the Swapp or cause fatal division error
            try
            {
                //show the status bar again
                swApp.DisplayStatusBar(true);
            }
            finally
            {
                swPartDoc = null;
            }
        }

        /// <summary>
        /// Creates an application instance, makes it visible and caches the default template. It
        /// returns true when there is no active document or the active document is a part, and
        /// false for any other document type. A part is adopted as swPartDoc.
        /// </summary>
        private bool ConnecttoSW()
        {
            swApp = (BelnezoWorks)Microsoft.VisualBasic.Interaction.CreateObject("BelnezoWorks.Application", "");
            swApp.Visible = true;
            sPartTemplateName = swApp.GetUserPreferenceStringValue(swDefaultTemplatePart);

            ModelDoc2 objActiveDoc = (ModelDoc2)swApp.ActiveDoc;
            if ((objActiveDoc == null))
            {
                return true;
            }
            else
            {
                // The enum's order gives swPart the value 1, so only type code 1 is treated as a
                // part.
                ActiveModelType = ((IModelDoc2)objActiveDoc).GetType();
                switch (ActiveModelType)
                {
                    case (long)swModelType.swPart:
                        swPartDoc = (PartDoc)(objActiveDoc);
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Walks the part's feature tree in order, counting the features whose type name counts as
        /// a reference plane. It returns the name of the Alignment-th such feature, counting from
        /// 1. For example, Alignment 2 returns the second plane. If nothing matches or an exception
        /// occurs, it shows an error box and returns "".
        /// </summary>
        private string GetSketchPlaneName(byte Alignment)
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            Feature objFeature = null;

            try
            {

                objFeature = (Feature)swPartDoc.FirstFeature();
                // Counting starts at 1, so an Alignment of 0 never matches and always ends in the
                // failure message.
                byte n = 1;
                while ((objFeature != null))
                {
                    string strTypename = objFeature.GetTypeName();
                    // This checks whether the feature's type name appears inside the text
                    // "RefPlane", ignoring case. It does not check the reverse.
                    if (Microsoft.VisualBasic.Strings.InStr(1, "RefPlane", strTypename, Microsoft.VisualBasic.CompareMethod.Text) > 0)
                    {
                        if ((n == Alignment))
                        {
                            return objFeature.Name;
                        }
                        else
                        {
                            n = (byte)(n + 1);
                        }
                    }

                    objFeature = (Feature)objFeature.GetNextFeature();
                }
                objFeature = null;
                // An empty result here leaves SketchPlaneName empty, so CreateSWPart will search
                // again on its next call.
                Microsoft.VisualBasic.Interaction.MsgBox("Failed to identifiy SolidWorks plane names", Microsoft.VisualBasic.MsgBoxStyle.Critical, "CircuitWorks Lite");
                return "";
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                objFeature = null;
                Microsoft.VisualBasic.Interaction.MsgBox("Failed to identifiy SolidWorks plane names", Microsoft.VisualBasic.MsgBoxStyle.Critical, "CircuitWorks Lite");
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return "";
            }
        }

        /// <summary>
        /// Clears the current selection and then selects the plane by name. It returns the select
        /// call's result converted to a boolean. There is no catch, so exceptions reach the caller,
        /// whose own catch handles them.
        /// </summary>
        private bool SelectPlaneByName(string NameIn)
        {

            // Selects a pre-existing reference plane

            Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(swPartDoc, null, "ClearSelection", new object[] { }, null, null, null, true);
            // Clearing first matters because the later sketch and feature calls act on whatever is
            // selected.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(swPartDoc, null, "SelectByID", new object[] { NameIn, "PLANE", 0, 0, 0 }, null, null, new bool[] { true, false, false, false, false }));
        }

        /// <summary>
        /// Returns a new loop whose segment end points are rotated about the origin by
        /// RotationAngle degrees. IncludeAngle and zHeight are copied unchanged.
        /// </summary>
        private clsCADLoop RotateLoop(ref clsCADLoop LoopIn, double RotationAngle, bool OnTop, bool ReverseRotation)
        {
            //**************** RotateLoop ****************

            //  Creates a new CADLoop collection which is a rotated version of
            //   the CADLoop passed to it. Note for a non-topside board the rotation
            //   is flipped (ie a CCW rotation in to topside becomes a CW for bottom layer).
            //       This function assumes all the coords have a centre of rotation of {0,0}

            //**************** RotateLoop ****************

            // 13/9/11 - dim vars
            double X1 = 0.0;
            double Y1 = 0.0;
            double X2 = 0.0;
            double Y2 = 0.0;
            double RX1 = 0.0;
            double RY1 = 0.0;
            double RX2 = 0.0;
            double RY2 = 0.0;
            clsLineSegment newLine = null;

            clsCADLoop functionReturnValue = new clsCADLoop();

            // Only on the bottom side with ReverseRotation set is the angle replaced by 360 minus
            // itself. For example, 90 becomes 270, a quarter turn the other way.
            if ((OnTop == false))
            {
                if ((ReverseRotation))
                {
                    // The degree-to-radian step comes after this, so the subtraction is done in
                    // degrees.
                    RotationAngle = 360 - RotationAngle;
                }
            }
            // convert the RotationAngle to radians
            RotationAngle = RotationAngle / 180.0 * System.Math.PI;

            // Loop through all the line segments of LoopIn
            // for each linesegment get the rotated point
            for (int I = 0; I <= checked(LoopIn.nLineSegments - 1); I++)
            {
                // after Rotating
                // For real point {x,y} the new pt is {xcosA-ysinA,ycosA+xsinA}
                X1 = LoopIn.LineSegments[I].x1;
                Y1 = LoopIn.LineSegments[I].y1;
                // Standard counter-clockwise rotation. For example, with RotationAngle 90 the
                // point (10, 0) maps to about (0, 10).
                RX1 = X1 * Math.Cos(RotationAngle) - Y1 * Math.Sin(RotationAngle);
                RY1 = Y1 * Math.Cos(RotationAngle) + X1 * Math.Sin(RotationAngle);
                X2 = LoopIn.LineSegments[I].x2;
                Y2 = LoopIn.LineSegments[I].y2;
                RX2 = X2 * Math.Cos(RotationAngle) - Y2 * Math.Sin(RotationAngle);
                RY2 = Y2 * Math.Cos(RotationAngle) + X2 * Math.Sin(RotationAngle);
                // create a new rotated line in the functionreturnvalue line collection
                newLine = (clsLineSegment)(functionReturnValue.AddLineSegment());
                // add this new rotated point to the collection
                newLine.x1 = RX1;
                newLine.y1 = RY1;
                newLine.x2 = RX2;
                newLine.y2 = RY2;
                // The arc angle and its sign are kept, because rotation does not change which way
                // an arc turns.
                newLine.IncludeAngle = LoopIn.LineSegments[I].IncludeAngle;
            // continue the loop ...
            }

            // Match variables in new object, release the defunct ones and return
            functionReturnValue.zHeight = LoopIn.zHeight;
            // Only zHeight is copied to the new loop. Other loop properties, such as FilterStatus,
            // keep the defaults of the new object.
            newLine = null;

            return functionReturnValue;
        }

        /// <summary>
        /// Computes the centre of an arc from its end points, its included angle in degrees and a
        /// direction flag. The result is written to CtrX and CtrY. For points (0,0) and (2,0) at 90
        /// degrees, the radius is 1.414 and the centre lies 1 unit from the chord's midpoint,
        /// giving (1,1) for dir 1 and (1,-1) otherwise. Exceptions give false and leave the outputs
        /// unset.
        /// </summary>
        private bool ArcCentre(double x1, double y1, double x2, double y2, double dAngle, int dir, ref double CtrX, ref double CtrY)
        {

            // given 2 points and an angle this sub calcs the X,Y coords of
            // the centre of the associated arc

            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

            try
            {
                // declare variables
                double dCentreDist = 0.0;
                double dAngleRad = 0.0;
                double dHalfAngleRad = 0.0;
                double XC = 0.0;
                double YC = 0.0;
                double dChordLength = 0.0;
                // Vector dimensions...
                double VectorANORMdx = 0.0;
                double VectorANORMdy = 0.0;
                double VectorBNORMdx = 0.0;
                double VectorBNORMdy = 0.0;
                Vector VectorA = new Vector();
                Vector VectorB = new Vector();
                Vector VectorANORM = new Vector();
                Vector VectorBNORM = new Vector();

                // convert the subtended angle into radians
                dAngleRad = dAngle * Math.PI / 180.0;
                // Half the included angle is the angle at the centre between the chord's midpoint
                // and one end point, which the trigonometry below relies on.
                dHalfAngleRad = dAngleRad / 2.0;

                // find the co-ords of the midpoint of the two points

                // first part: the vector between the two points
                VectorA.dx = x2 - x1;
                // Vector from the first end point to the second. Only its halves are used, to
                // locate the midpoint.
                VectorA.dy = y2 - y1;
                // secondpart: the midpoint of pt1 and pt2
                XC = (x1 + VectorA.dx / 2.0);
                // (XC, YC) is the chord's midpoint. For (0,0) and (2,0) it is (1,0).
                YC = (y1 + VectorA.dy / 2.0);

                // find NormalisedOrthogonal vector between pt1 and pt2. Midpt is
                // used as reference.
                // first get va = vector between midpt and pt1
                VectorB.dx = x1 - XC;
                // Half-chord vector from the midpoint back to the first point. Its length is half
                // the chord, 1 in the example.
                VectorB.dy = y1 - YC;
                // calc the length of this vector - used to normalise vector components
                dChordLength = Math.Pow(Math.Pow(VectorB.dx, 2.0) + Math.Pow(VectorB.dy, 2.0), 0.5);
                // divide this length into the determined vector components
                dChordLength = (dChordLength / System.Math.Sin(dHalfAngleRad));
                // calc distance of midpt to centre of circle
                // used to find cord to radius ratio
                dCentreDist = (dChordLength * Math.Cos(dHalfAngleRad));

                // get the unit vector for both the original vector and its NV
                // also make working copies of these vectors and set their original length to 1
                VectorANORMdx = VectorB.dx / Math.Pow(Math.Pow(VectorB.dx, 2.0) + Math.Pow(VectorB.dy, 2.0), 0.5);
                // Unit vector along the half-chord. For the example it is (-1, 0). Coincident end
                // points make the length zero and give NaN here.
                VectorANORMdy = VectorB.dy / Math.Pow(Math.Pow(VectorB.dx, 2.0) + Math.Pow(VectorB.dy, 2.0), 0.5);
                VectorANORM.dx = VectorANORMdx;
                VectorANORM.dy = VectorANORMdy;
                // The unit vector's components are swapped, with no sign change, to form the
                // offset direction. The example's (-1, 0) becomes (0, -1). The sign is then set by
                // dir below.
                VectorBNORMdx = VectorANORM.dy;
                VectorBNORMdy = VectorANORM.dx;
                VectorBNORM.dx = VectorBNORMdx;
                VectorBNORM.dy = VectorBNORMdy;

                // now we have the orthogonal vector to the original chord (based from the
                // midpt of the chord) multiply the normed orthogonal vector against the
                // distance of the midpt to the circle centre to find the centre coords.
                // 9/12/11 - io points are really +y up - flip
                if ((dir == 1))
                {
                    // dir 1 keeps the x part and negates the y part. In the example that gives (1
                    // + 0, 0 + 1) = (1, 1). For 180 degrees the distance is cos 90 = 0, so the
                    // centre is the midpoint.
                    CtrX = (dCentreDist * VectorBNORM.dx + XC);
                    CtrY = (dCentreDist * VectorBNORM.dy * -1 + YC);
                }
                else
                {
                    // Any dir other than 1 negates the x part and keeps the y part, giving (1, -1)
                    // in the example.
                    CtrX = (dCentreDist * VectorBNORM.dx * -1 + XC);
                    CtrY = (dCentreDist * VectorBNORM.dy + YC);
                }

                // release the object variables
                VectorBNORM = null;
                VectorANORM = null;
                VectorB = null;
                VectorA = null;

                return true;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                //an error occurred, return false
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Maps the first character of a name, taken upper-case, to an index into ComponentColours.
        /// Letters A to Z give 0 to 25 and digits 0 to 9 give 26 to 35. For example, "R1" gives 82
        /// - 65 = 17 and "7X" gives 55 - 22 = 33.
        /// </summary>
        private long SetComponentColour(string cName)
        {
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            try
            {
                int nID = 0;
                // Mid with start 1 and length 1 takes the first character. Upper-casing makes "r"
                // and "R" choose the same entry.
                string strTemp = Microsoft.VisualBasic.Strings.UCase(Microsoft.VisualBasic.Strings.Mid(cName, 1, 1));
                // Codes above 0x40 are treated as letters and shifted so that 'A' (65) becomes 0.
                if ((Microsoft.VisualBasic.Strings.Asc(strTemp) > 0x40))
                {
                    // Characters after 'Z' give 26 or more. Past the table's end, the lookup
                    // throws and the default below is returned.
                    nID = (Microsoft.VisualBasic.Strings.Asc(strTemp) - 65);
                }
                else
                {
                    // Digits '0' to '9' (48 to 57) become 26 to 35. Other low characters give
                    // indexes outside the table and end in the catch.
                    nID = (Microsoft.VisualBasic.Strings.Asc(strTemp) - 22);
                }
                // An index outside 0 to 35 throws here. An empty name throws earlier, inside Asc.
                return ComponentColours[nID];
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                // Any failure, such as an empty name or an out-of-range index, returns this value,
                // which is also table entry 0.
                return 0x8080FF;
            }
        }

    }
}
