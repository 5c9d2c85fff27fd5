/*
 * Holds one clsUDTDEF in cIDFObject and provides the operations on it: saving and loading it as a
 * binary file, counting, searching, filtering and removing its components, component instances and
 * outlines, and checking it before export. Every public method wraps its work in a try/catch that
 * turns any exception into a neutral result such as false, 0, -1 or an empty string, and clears
 * the Visual Basic Err state, so callers learn of failures only through return values. The
 * counting methods read array sizes with UBound, and the search and edit methods loop up to those
 * counts, so a null array counts as zero and is never walked. Loading goes through UDTBinder,
 * which limits the types the formatter may create.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace cw5UDTDEF
{
	public class clsUDTFunc
	{
		/// <summary>
		/// The object every other method reads or edits; UDTFromDisk replaces it wholesale, and it
		/// starts as a new clsUDTDEF.
		/// </summary>
		public clsUDTDEF cIDFObject;

		public clsUDTFunc()
		{
			this.cIDFObject = new clsUDTDEF();
		}

		/// <summary>
		/// Used by UDTFromDisk so that BinaryFormatter resolves each type name from the file
		/// through BindToType and can only create types that IsAllowed accepts.
		/// </summary>
		private sealed class UDTBinder : SerializationBinder
		{
			/// <summary>
			/// When the simple assembly name matches this assembly's name, ignoring case, the type
			/// is looked up there; otherwise it is resolved by its assembly-qualified name. Both
			/// lookups return null instead of throwing, and null or a refused type becomes a
			/// SerializationException that UDTFromDisk's catch turns into Success = false.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Assembly ownAssembly = typeof(clsUDTDEF).Assembly;
				Type type;
				if (string.Equals(new AssemblyName(assemblyName).Name, ownAssembly.GetName().Name, StringComparison.OrdinalIgnoreCase))
				{
					type = ownAssembly.GetType(typeName, false);
				}
				else
				{
					type = Type.GetType(typeName + ", " + assemblyName, false);
				}
				if (type == null || !IsAllowed(type))
				{
					throw new SerializationException("Type not permitted: " + typeName);
				}
				return type;
			}

			/// <summary>
			/// Arrays are judged by their element type and List&lt;T&gt; by each type argument,
			/// recursively, so for example List&lt;string[]&gt; passes; any other generic type is
			/// refused.
			/// </summary>
			private static bool IsAllowed(Type type)
			{
				if (type.IsArray)
				{
					return IsAllowed(type.GetElementType());
				}
				if (type.IsGenericType)
				{
					if (type.GetGenericTypeDefinition() != typeof(List<>))
					{
						return false;
					}
					foreach (Type argument in type.GetGenericArguments())
					{
						if (!IsAllowed(argument))
						{
							return false;
						}
					}
					return true;
				}
				// Non-generic, non-array types pass only if they come from this assembly or are
				// primitives, enums, string, decimal, DateTime or ArrayList.
				return type.Assembly == typeof(clsUDTDEF).Assembly
					|| type.IsPrimitive
					|| type.IsEnum
					|| type == typeof(string)
					|| type == typeof(decimal)
					|| type == typeof(DateTime)
					|| type == typeof(ArrayList);
			}
		}

		/// <summary>
		/// Writes cIDFObject to FileNameIn with BinaryFormatter and returns true, or false if
		/// deleting, creating or serializing throws.
		/// </summary>
		public bool UDTtoDisk(string FileNameIn)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				// Dir returns "" when no normal file matches, so an existing file is deleted
				// before the stream is created.
				if (Operators.CompareString(FileSystem.Dir(FileNameIn, FileAttribute.Normal), "", false) != 0)
				{
					FileSystem.Kill(FileNameIn);
				}
				using (FileStream fileStream = new FileStream(FileNameIn, FileMode.Create))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Serialize(fileStream, this.cIDFObject);
				}
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Success is the only outcome signal; on any failure cIDFObject keeps its earlier value,
		/// because it is assigned only after Deserialize returns.
		/// </summary>
		public void UDTFromDisk(string FileNameIn, ref bool Success)
		{
			ProjectData.ClearProjectError();
			try
			{
				Success = false;
				// Dir returns "" for a missing file, which ends with Success = false and leaves
				// cIDFObject as it was.
				if (Operators.CompareString(FileSystem.Dir(FileNameIn, FileAttribute.Normal), "", false) != 0)
				{
					object instance = new FileStream(FileNameIn, FileMode.Open);
					try
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						// The binder must be set before Deserialize; without it the formatter
						// would create whatever types the file names.
						binaryFormatter.Binder = new UDTBinder();
						this.cIDFObject = (clsUDTDEF)binaryFormatter.Deserialize((Stream)instance);
					}
					finally
					{
						// The stream is closed through a late-bound "close" call, which runs
						// whether or not Deserialize succeeds.
						NewLateBinding.LateCall(instance, null, "close", new object[0], null, null, null, true);
					}
					// Reached only after Deserialize and the close call both complete, so a cast
					// failure or refused type leaves Success false.
					Success = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Success = false;
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Removes the instance at InstanceNo by shifting later entries down and shrinking the
		/// array by one, returning false when InstanceNo is not below the count.
		/// </summary>
		public bool RemoveComponentInstance(int InstanceNo)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				long noCptInstances = this.GetNoCptInstances();
				if ((long)InstanceNo < noCptInstances)
				{
					checked
					{
						// Example: with 4 instances and InstanceNo 1, lastIndex is 2, so [2] moves
						// to [1] and [3] to [2], then the array is cut to length 3. A negative
						// InstanceNo reads index -1 in the loop and throws before anything
						// changes, so it returns false.
						int lastIndex = (int)(noCptInstances - 2L);
						for (int j = InstanceNo; j <= lastIndex; j++)
						{
							this.cIDFObject.ComponentInstances[j] = this.cIDFObject.ComponentInstances[j + 1];
						}
						// With a single instance the array becomes null rather than empty, which
						// GetNoCptInstances still reports as 0.
						if (noCptInstances > 1L)
						{
							this.cIDFObject.ComponentInstances = (clsIDFComponentInstance[])Utils.CopyArray(this.cIDFObject.ComponentInstances, new clsIDFComponentInstance[(int)(noCptInstances - 2L) + 1]);
						}
						else
						{
							this.cIDFObject.ComponentInstances = null;
						}
					}
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Same shift-and-shrink as RemoveComponentInstance, applied to Components.
		/// </summary>
		public bool RemoveComponent(int InstanceNo)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				long noComponents = this.GetNoComponents();
				if ((long)InstanceNo < noComponents)
				{
					checked
					{
						int lastIndex = (int)(noComponents - 2L);
						for (int j = InstanceNo; j <= lastIndex; j++)
						{
							this.cIDFObject.Components[j] = this.cIDFObject.Components[j + 1];
						}
						// The new length is noComponents - 1, so removing the only component
						// leaves an empty array rather than null.
						this.cIDFObject.Components = (clsIDFComponent[])Utils.CopyArray(this.cIDFObject.Components, new clsIDFComponent[(int)(noComponents - 2L) + 1]);
					}
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Only the first instance whose AssociatedCADFeature equals ComponentIDIn is updated;
		/// returns false when none matches or the instance array is empty.
		/// </summary>
		public bool UpdateComponentInstanceStatusByID(string ComponentIDIn, byte NewStatus)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				int noCptInstances = this.GetNoCptInstances();
				checked
				{
					int lastIndex = noCptInstances - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						if (Operators.CompareString(this.cIDFObject.ComponentInstances[i].AssociatedCADFeature, ComponentIDIn, false) == 0)
						{
							// The byte is cast straight to InstanceStatus, so its values must
							// follow that enum's numbering.
							this.cIDFObject.ComponentInstances[i].FilterStatus = (clsIDFComponentInstance.InstanceStatus)NewStatus;
							return true;
						}
					}
					result = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// UBound + 1 gives the length; for a null Components array UBound throws and the catch
		/// returns 0.
		/// </summary>
		public int GetNoComponents()
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				checked
				{
					result = (Information.UBound(this.cIDFObject.Components, 1) + 1);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Counts properties of the component at index ComponentIDIn; an out-of-range index or null
		/// array yields 0.
		/// </summary>
		public int GetNoComponentProperties(int ComponentIDIn)
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				checked
				{
					result = (Information.UBound(this.cIDFObject.Components[ComponentIDIn].Properties, 1) + 1);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns how many components have Buildstatus equal to StatusIn and reports, through
		/// ZeroHeight, how many have a first loop with zHeight 0, counted over all components
		/// regardless of status.
		/// </summary>
		public int GetNoComponentsOfStatus2(byte StatusIn, ref int ZeroHeight)
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				int noComponents = this.GetNoComponents();
				int count = 0;
				int zeroHeightCount = 0;
				checked
				{
					int lastIndex = noComponents - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						if ((int)this.cIDFObject.Components[i].Buildstatus == StatusIn)
						{
							count++;
						}
						// A component without loops throws here, and the catch then reports 0 for
						// both counts.
						if (this.cIDFObject.Components[i].ComponentLoops[0].zHeight == 0.0)
						{
							zeroHeightCount++;
						}
					}
					ZeroHeight = zeroHeightCount;
					result = count;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ZeroHeight = 0;
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Exact, case-sensitive match of PackageName against PackageNameIn.
		/// </summary>
		public bool IsComponentInUDT(string PackageNameIn)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				int noComponents = this.GetNoComponents();
				checked
				{
					int lastIndex = noComponents - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						if (Operators.CompareString(this.cIDFObject.Components[i].PackageName, PackageNameIn, false) == 0)
						{
							return true;
						}
					}
					result = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Used by most instance methods as their loop bound; a null ComponentInstances array gives
		/// 0.
		/// </summary>
		public int GetNoCptInstances()
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				checked
				{
					result = (Information.UBound(this.cIDFObject.ComponentInstances, 1) + 1);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		public int GetNoOutlines()
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				checked
				{
					result = (Information.UBound(this.cIDFObject.Outlines, 1) + 1);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Compares the OutlineType value as an int with TypeIn.
		/// </summary>
		public int GetNoOutlinesOfType(int TypeIn)
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				int noOutlines = this.GetNoOutlines();
				int count = 0;
				checked
				{
					int lastIndex = noOutlines - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						if ((int)this.cIDFObject.Outlines[i].Type == TypeIn)
						{
							count++;
						}
					}
					result = count;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// An outline counts only if its type matches and the FilterStatus of its first loop equals
		/// FilterStatusIn.
		/// </summary>
		public int GetNoOutlinesOfType2(int TypeIn, byte FilterStatusIn)
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				int noOutlines = this.GetNoOutlines();
				int count = 0;
				checked
				{
					int lastIndex = noOutlines - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						// The non-short-circuit & still reads OutlineLoops[0] for outlines of
						// other types, so any outline without loops sends the call to the catch
						// and returns 0.
						if ((int)this.cIDFObject.Outlines[i].Type == TypeIn & (int)this.cIDFObject.Outlines[i].OutlineLoops[0].FilterStatus == FilterStatusIn)
						{
							count++;
						}
					}
					result = count;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Sets every loop of every outline of TypeIn to FilterStatus.
		/// </summary>
		public bool FilterOutlinesOfType(clsIDFOutline.OutlineType TypeIn, byte FilterStatus, bool OverrideBoard = false)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				int noOutlines = this.GetNoOutlines();
				checked
				{
					int lastIndex = noOutlines - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						if (this.cIDFObject.Outlines[i].Type == TypeIn)
						{
							int noLoops = this.GetNoLoops(i);
							int lastLoop = noLoops - 1;
							for (int j = 0; j <= lastLoop; j++)
							{
								this.cIDFObject.Outlines[i].OutlineLoops[j].FilterStatus = (clsCADLoop.LoopStatus)FilterStatus;
							}
							// For board and panel outlines, unless OverrideBoard is set, the first
							// loop is put back to hsFILTEREDIN after the loop above, so it always
							// stays filtered in.
							if (!OverrideBoard && (TypeIn == clsIDFOutline.OutlineType.otBOARD | TypeIn == clsIDFOutline.OutlineType.otPANEL))
							{
								this.cIDFObject.Outlines[i].OutlineLoops[0].FilterStatus = clsCADLoop.LoopStatus.hsFILTEREDIN;
							}
						}
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Loop count of the outline at OutlineNoIn; an invalid index or null loop array gives 0.
		/// </summary>
		public int GetNoLoops(int OutlineNoIn)
		{
			ProjectData.ClearProjectError();
			int result;
			try
			{
				checked
				{
					result = (Information.UBound(this.cIDFObject.Outlines[OutlineNoIn].OutlineLoops, 1) + 1);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns the index of the first component with PackageName equal to PackageNameIn; 0 is
		/// also returned when nothing matches, so Found is what tells a match at index 0 apart from
		/// none.
		/// </summary>
		public int GetComponentIDfromUDT(string PackageNameIn, ref bool Found)
		{
			Found = false;
			ProjectData.ClearProjectError();
			int result = default(int);
			try
			{
				long noComponents = this.GetNoComponents();
				checked
				{
					if (noComponents > 0L)
					{
						long lastIndex = noComponents - 1L;
						for (long i = 0L; i <= lastIndex; i += 1L)
						{
							if (Operators.CompareString(this.cIDFObject.Components[(int)i].PackageName, PackageNameIn, false) == 0)
							{
								result = (int)i;
								Found = true;
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = 0;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Maps a CAD feature ID to a node key: a prefix plus array index. Component instances are
		/// searched first, so a match there wins and gives "CI" plus the index; outlines are then
		/// matched by their first loop.
		/// </summary>
		public string GetFeatureIDfromCADID(string CADIDin)
		{
			ProjectData.ClearProjectError();
			string result;
			try
			{
				result = "";
				int noCptInstances = this.GetNoCptInstances();
				checked
				{
					int lastInstance = noCptInstances - 1;
					for (int i = 0; i <= lastInstance; i++)
					{
						if (Operators.CompareString(this.cIDFObject.ComponentInstances[i].AssociatedCADFeature, CADIDin, false) == 0)
						{
							result = "CI" + Conversions.ToString(i);
							return result;
						}
					}
					int noOutlines = this.GetNoOutlines();
					int lastOutline = noOutlines - 1;
					for (int j = 0; j <= lastOutline; j++)
					{
						if (Operators.CompareString(this.cIDFObject.Outlines[j].OutlineLoops[0].AssociatedCADFeature, CADIDin, false) == 0)
						{
							// Prefixes: board and panel both give "BD", route outline "RO", route
							// keepout "RK", via keepout "VK", place keepout "PK", place region
							// "PR", other outline "OO", place outline "PO"; for example a route
							// keepout at index 3 gives "RK3".
							clsIDFOutline.OutlineType type = this.cIDFObject.Outlines[j].Type;
							if (type == clsIDFOutline.OutlineType.otBOARD)
							{
								result = "BD" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otPANEL)
							{
								result = "BD" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otROUTE_OUTLINE)
							{
								result = "RO" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otROUTE_KEEPOUT)
							{
								result = "RK" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otVIA_KEEPOUT)
							{
								result = "VK" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otPLACE_KEEPOUT)
							{
								result = "PK" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otPLACE_REGION)
							{
								result = "PR" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otOTHER_OUTLINE)
							{
								result = "OO" + Conversions.ToString(j);
								return result;
							}
							if (type == clsIDFOutline.OutlineType.otPLACE_OUTLINE)
							{
								result = "PO" + Conversions.ToString(j);
								return result;
							}
							// An outline that matches but has none of the listed types ends the
							// search with "" and later outlines are not checked.
							return result;
						}
					}
					result = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Builds the next reference designator for a letter: finds the highest number among
		/// instances whose RefDes starts with that letter and adds one.
		/// </summary>
		public string GetNextRefDes(string SeedVal)
		{
			ProjectData.ClearProjectError();
			string result;
			try
			{
				int number = 0;
				int highest = 0;
				// Only the first character is kept, uppercased; a character outside A to Z becomes
				// "R". An empty seed makes Asc throw, so the result is "".
				SeedVal = Strings.UCase(Strings.Left(SeedVal, 1));
				if (Strings.Asc(SeedVal) < 65 | Strings.Asc(SeedVal) > 90)
				{
					SeedVal = "R";
				}
				int noCptInstances = this.GetNoCptInstances();
				checked
				{
					int lastIndex = noCptInstances - 1;
					for (int i = 0; i <= lastIndex; i++)
					{
						string refDes = Strings.UCase(this.cIDFObject.ComponentInstances[i].RefDes);
						if (Operators.CompareString(refDes, "", false) != 0 && Operators.CompareString(Strings.Left(refDes, 1), SeedVal, false) == 0)
						{
							// Example: seed "c" with instances "C3", "c12" and "R5" uppercases to
							// C3 and C12, so highest is 12 and the result is "C13". A RefDes whose
							// remainder is not numeric, such as "CX", throws here and the whole
							// call returns "".
							number = (int)Math.Round(Conversions.ToDouble(Strings.Mid(refDes, 2)));
							if (number > highest)
							{
								highest = number;
							}
						}
					}
					result = SeedVal + Conversions.ToString(highest + 1);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns true if at least one instance has PackageName equal to PackageNameIn and
		/// FilterStatus equal to StatusIn, false otherwise.
		/// </summary>
		public bool GetNoCompInstFiltered(string PackageNameIn, byte StatusIn)
		{
			ProjectData.ClearProjectError();
			long count;
			bool result;
			try
			{
				count = 0L;
				long noCptInstances = this.GetNoCptInstances();
				checked
				{
					long lastIndex = noCptInstances - 1L;
					for (long i = 0L; i <= lastIndex; i += 1L)
					{
						if (Operators.CompareString(this.cIDFObject.ComponentInstances[(int)i].PackageName, PackageNameIn, false) == 0 & (int)this.cIDFObject.ComponentInstances[(int)i].FilterStatus == StatusIn)
						{
							count += 1L;
						}
					}
					if (count > 0L)
					{
						return true;
					}
					result = false;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Counts instances whose FilterStatus equals StatusIn; -1 on error separates failure from
		/// a true count of 0.
		/// </summary>
		public long GetNoCompInstByStatus(byte StatusIn)
		{
			ProjectData.ClearProjectError();
			long result;
			try
			{
				long count = 0L;
				long noCptInstances = this.GetNoCptInstances();
				checked
				{
					long lastIndex = noCptInstances - 1L;
					for (long i = 0L; i <= lastIndex; i += 1L)
					{
						if ((int)this.cIDFObject.ComponentInstances[(int)i].FilterStatus == StatusIn)
						{
							count += 1L;
						}
					}
					result = count;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = -1L;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Checks cIDFObject before export and fills in defaults. Returns true whenever the checks
		/// ran, with Errors set to the first failure found, and false only when an exception
		/// occurs. When every check passes, Errors keeps the value the caller passed in.
		/// </summary>
		public bool VerifyUDT(ref int Errors, ref string NodeID)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				NodeID = "";
				int boardOutlines = 0;
				string versionText = this.cIDFObject.VersionNo;
				checked
				{
					// The version check comes first and returns before any field is stamped, so a
					// bad version gives Errors = 1 and leaves cIDFObject untouched.
					if (Operators.CompareString(versionText, "2.0", false) != 0 && Operators.CompareString(versionText, "3.0", false) != 0)
					{
						Errors = 1;
						return true;
					}
					if (!(Operators.CompareString(this.cIDFObject.FileType, "BOARD_FILE", false) == 0) & !(Operators.CompareString(this.cIDFObject.FileType, "PANEL_FILE", false) == 0))
					{
						Errors = 2;
					}
					else
					{
						// Once the file type is accepted, SourceSystem and CreationDate are
						// overwritten on every call, and BoardFileVersion 0 becomes 1.
						this.cIDFObject.SourceSystem = "CircuitWorks 8 Export";
						this.cIDFObject.CreationDate = Strings.Format(DateAndTime.Now, "yyyy/MM/dd") + "." + Strings.Format(DateAndTime.Now, "hh:mm:ss");
						if (this.cIDFObject.BoardFileVersion == 0)
						{
							this.cIDFObject.BoardFileVersion = 1;
						}
						if (Operators.CompareString(this.cIDFObject.BoardName, "", false) == 0)
						{
							Errors = 4;
						}
						else
						{
							// Units other than millimetres or thou are reset to millimetres, and
							// Orientation 0 becomes 1, before the outline checks.
							if (!(this.cIDFObject.Units == clsUDTDEF.IDFUnits.iuMM) & !(this.cIDFObject.Units == clsUDTDEF.IDFUnits.iuTHOU))
							{
								this.cIDFObject.Units = clsUDTDEF.IDFUnits.iuMM;
							}
							if (this.cIDFObject.Orientation == 0)
							{
								this.cIDFObject.Orientation = 1;
							}
							int noOutlines = this.GetNoOutlines();
							if (noOutlines == 0)
							{
								Errors = 8;
							}
							else
							{
								int lastOutline = noOutlines - 1;
								for (int i = 0; i <= lastOutline; i++)
								{
									// Codes set from here on: 8 for no outlines, 32 when the first
									// board or panel outline's first loop has zHeight 0, 16 for no
									// board or panel outline, and 64 for an instance with an empty
									// RefDes.
									if (this.cIDFObject.Outlines[i].Type == clsIDFOutline.OutlineType.otBOARD | this.cIDFObject.Outlines[i].Type == clsIDFOutline.OutlineType.otPANEL)
									{
										// Only the first board or panel outline found is checked
										// for zero height; later ones are just counted.
										if (boardOutlines == 0 && this.cIDFObject.Outlines[i].OutlineLoops[0].zHeight == 0.0)
										{
											Errors = 32;
											return true;
										}
										boardOutlines++;
									}
								}
								if (boardOutlines == 0)
								{
									Errors = 16;
								}
								else
								{
									int noCptInstances = this.GetNoCptInstances();
									int lastInstance = noCptInstances - 1;
									for (int i = 0; i <= lastInstance; i++)
									{
										// Stops at the first instance with an empty RefDes and
										// reports it in NodeID with the same "CI" plus index key
										// that GetFeatureIDfromCADID uses.
										if (Operators.CompareString(this.cIDFObject.ComponentInstances[i].RefDes, "", false) == 0)
										{
											Errors = 64;
											NodeID = "CI" + Conversions.ToString(i);
											break;
										}
									}
								}
							}
						}
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				// An exception resets Errors to 0, so a false result carries no error code.
				Errors = 0;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
	}
}
