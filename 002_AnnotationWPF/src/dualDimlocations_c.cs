 /*
  * The locations enum uses the same 0–3 side numbering as SectionUIOnScreen's m_location; in
  * dualDimlocations, 0 means no placement.
  */
 using System.Collections.Specialized; // bit arrays
 using CmdInterface;
 
 
 namespace AnnotationWPF
 {
     public enum locations 
	 {
		 placeTOP    = 0,
		 placeBOTTOM = 1,
		 placeLEFT   = 2,
		 placeRIGHT  = 3
	 }
	 public enum dualDimlocations 
	 {
		 onNONE   = 0,
		 onLEFT   = 1,
		 onRIGHT  = 2,
		 onTOP    = 3,
		 onBOTTOM = 4
	 }
 } // namespace
