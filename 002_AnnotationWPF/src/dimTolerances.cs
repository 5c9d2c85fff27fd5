 /*
  * The tolerance kinds a dimension can carry, numbered implicitly from 0 for tolNONE to 9 for
  * tolFITONLY.
  */
 using System.Collections.Specialized; // bit arrays
 using CmdInterface;
 
 
 namespace AnnotationWPF
 {
     public enum dimTolerances 
	 {
		 tolNONE,
		 tolBASIC,
		 tolBILATERAL,
		 tolLIMIT,
		 tolSYMMETRIC,
		 tolMIN,
		 tolMAX,
		 tolFIT,
		 tolFITWITHTOL,
		 tolFITONLY
	 }
 } // namespace
