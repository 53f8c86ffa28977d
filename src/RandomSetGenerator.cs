using System;
using System.Collections;

namespace RandomRat
{
	/// <summary>
	/// a class that can generate a random set
	/// </summary>
	public class RandomSetGenerator
	{
		// enits update to set generated
		public event ProgressEventHandler SetGeneration;
		// emits update to succession swaps
		public event ProgressEventHandler SuccessionSwapping;
		// emits update to pattern swaps
		public event ProgressEventHandler PatternSwapping;
		// emits update to the cleanup iterations
		public event ProgressEventHandler CleanUp;
		// emits when we exhaust our grouping indexes in search of a fit (usually when the tolerance is too low)
		public event ProgressEventHandler ViolationGroupingIndexesExhausted;
		// emits when we exhaust the set's type indexes in search of a swap
		public event ProgressEventHandler SetTypeIndexesExhausted;

		// the random number generator object
		private Random rnd;

		/// <summary>
		/// Constructor
		/// </summary>
		public RandomSetGenerator()
		{
			// initialize the random number generator
			rnd = new Random(~(int)DateTime.Now.Ticks);
		}
		
		/// <summary>
		/// helper method for SetGeneration events
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSetGeneration(ProgressEventArgs e) 
		{
			// Invokes the delegates. 
			if (SetGeneration != null)
			{
				SetGeneration(this, e);
			}
		}

		/// <summary>
		/// helper method for SuuccessionSwapping events
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSuccessionSwapping(ProgressEventArgs e) 
		{
			// Invokes the delegates. 
			if (SuccessionSwapping != null)
			{
				SuccessionSwapping(this, e);
			}
		}

		/// <summary>
		/// helper method for PatternSwapping events
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnPatternSwapping(ProgressEventArgs e) 
		{
			// Invokes the delegates. 
			if (PatternSwapping != null)
			{
				PatternSwapping(this, e);
			}
		}

		/// <summary>
		/// helper method for CleanUp events
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCleanUp(ProgressEventArgs e) 
		{
			// Invokes the delegates. 
			if (CleanUp != null)
			{
				CleanUp(this, e);
			}
		}

		/// <summary>
		/// helper method for ViolationGroupingIndexesExhausted events
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnViolationGroupingIndexesExhausted(ProgressEventArgs e) 
		{
			// Invokes the delegates. 
			if (ViolationGroupingIndexesExhausted != null)
			{
				ViolationGroupingIndexesExhausted(this, e);
			}
		}

		/// <summary>
		/// helper method for SetTypeIndexesExhausted events
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSetTypeIndexesExhausted(ProgressEventArgs e) 
		{
			// Invokes the delegates. 
			if (SetTypeIndexesExhausted != null)
			{
				SetTypeIndexesExhausted(this, e);
			}
		}

		#region interface

		/// <summary>
		/// generates a string array of random types
		/// </summary>
		/// <param name="setArgs"></param>
		/// <returns></returns>
		public string[] GetValidList(SetArguments setArgs)
		{
			// generate initial raw list
			string[] workingSet = getRawList(setArgs);

			// run initial clean up
			int i = 0;
			OnCleanUp(new ProgressEventArgs(Process.CleanUp, i, setArgs));

			// clean up loop flags
			bool cleanedUp = false;
			while (!cleanedUp)
			{
				// Assume clean; each fix and re-check below may set this back to false. The loop
				// repeats because fixing patterns can break successions again, and the reverse.
				// Nothing caps the loop, so rules that cannot both be met never end it.
				cleanedUp = true;

				// always fix the successions first
				if (setArgs.SuccessionTol != -1)
				{
					// Successions are fixed before patterns, but the final check runs on both only
					// after both fixes.
					fixSuccessions(workingSet, setArgs);
				}

				// if a tolerance is set
				if (setArgs.patternRules != null && setArgs.patternRules.Length > 0)
				{
					// fix violation
					fixPatterns(workingSet, setArgs);

					// re-check 
					cleanedUp = inPatternTol(workingSet, setArgs);
				}

				// re-check the successions
				if (cleanedUp && setArgs.SuccessionTol != -1)
				{
					// Successions are re-checked only when patterns passed, so a pattern failure
					// is not hidden by a later pass.
					cleanedUp = inSuccessionTol(workingSet, setArgs);
				}


				// update loop count
				i++;

				// update clean up status
				OnCleanUp(new ProgressEventArgs(Process.CleanUp, i, setArgs));
			}

			// everything checks out, we are done!
			return workingSet;
		}
		#endregion interface

		#region internal generation methods

		/// <summary>
		/// generates a raw list
		/// </summary>
		/// <param name="setArgs"></param>
		/// <returns></returns>
		private string[] getRawList(SetArguments setArgs)
		{
			int slots = setArgs.Slots;
			string[] types = setArgs.Types;
			string[] result = new string[slots];

			if (setArgs.forceEqualTypes)
			{
				// An equal count of each type needs slots to be a multiple of the number of types.
				// For example, 12 slots and 3 types give 4 of each.
				if (slots % types.Length != 0)
				{
					throw new Exception("slots par must be divisible by the number of types");
				}

				int ups = 0;
				int btw = result.Length / types.Length;
				int left = result.Length;

				// This pool holds the free slot positions. Removing each chosen one means no slot
				// is picked twice, and left always equals intIdx.Count.
				ArrayList intIdx = new ArrayList();
				for (int i = 0; i < result.Length; i++)
				{
					intIdx.Add(i);
				}

				for (int i = 0; i < types.Length; i++)
				{
					// The last type takes every slot still null, which is exactly btw slots
					// because each earlier type placed btw.
					if (i >= types.Length - 1)
					{
						// this is the last type, just fill in the rest
						for (int j = 0; j < result.Length; j++)
						{
							if (result[j] == null)
							{
								result[j] = types[i];
								ups++;
								OnSetGeneration(new ProgressEventArgs(Process.SetGeneration, ups, setArgs));
							}
						}
					}
					else
					{
						for (int j = 0; j < btw; j++)
						{
							int indx = rnd.Next(0, left);
							result[(int)intIdx[indx]] = types[i];
							intIdx.RemoveAt(indx);
							left--;

							ups++;
							OnSetGeneration(new ProgressEventArgs(Process.SetGeneration, ups, setArgs));
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < result.Length; i++)
				{
					// Without forceEqualTypes each slot is drawn on its own, so the type counts
					// can differ.
					result[i] = types[rnd.Next(0, types.Length)];
				}
			}
			return result;
		}

		/// <summary>
		/// returns bool true if within tol
		/// </summary>
		/// <param name="rndSet"></param>
		/// <param name="setArgs"></param>
		/// <returns></returns>
		private bool inSuccessionTol(string[] rndSet, SetArguments setArgs)
		{
			int result = getSuccessionIndx(rndSet, setArgs);
			return result == -1;
		}
		
		/// <summary>
		/// returns the index of the start of a succession violation
		/// </summary>
		/// <param name="rndSet"></param>
		/// <param name="tol"></param>
		/// <returns></returns>
		private int getSuccessionIndx(string[] rndSet, SetArguments setArgs)
		{
			// cache the tolerance
			int tol = setArgs.SuccessionTol;

			// itorate through the set
			int position = 0;
			string lastType = null;
			// The run count starts at 1 so that the first item counts as a run of one.
			int succCount = 1;
			foreach (string s in rndSet)
			{
				if (lastType == null)
				{
					lastType = s;
				}
				else
				{
					if (s == lastType)
					{
						succCount++;
						// On the first item over tol the run covers position-tol..position. For
						// example, with tol 2 and A A A at 0..2, the check trips at position 2 and
						// returns 0.
						if (succCount > tol)
						{
							// if so, we have 1 too many
							return position - tol;
						}
					}
					else
					{
						// set new last type
						lastType = s;
						// set back to 1
						succCount = 1;
					}
				}
				// update position
				position++;
			}
			// -1 means no run is longer than SuccessionTol.
			return -1;
		}

		/// <summary>
		/// this changes the rndSet to comply with the specified tolerance
		/// </summary>
		/// <param name="setArgs"></param>
		/// <param name="rndSet"></param>
		/// <param name="types"></param>
		/// <param name="tol"></param>
		/// <returns></returns>
		private string[] fixSuccessions(string[] rndSet, SetArguments setArgs)
		{
			// get the types and tol from the setArgs
			string[] types = setArgs.Types;
			int tol = setArgs.SuccessionTol;

			// special case for fixing a simple 2-type torlerance 1 set
			if (tol == 1 && types.Length == 2)
			{
				// With two types and tolerance 1 the only valid sets alternate, so the whole set
				// is rewritten with a random starting type. This keeps equal counts only when the
				// length is even.
				int dir = rnd.Next(0, 2);
				string even;
				string odd;
				if (dir == 0)
				{
					even = types[0];
					odd = types[1];
				}
				else
				{
					even = types[1];
					odd = types[0];
				}

				for (int i = 0; i < rndSet.Length; i++)
				{
					if ((i % 2) == 0)
					{
						rndSet[i] = even;
					}
					else
					{
						rndSet[i] = odd;
					}
				}

				return rndSet;
			}



			// itorate and handle all the sussesions

			int succCorrectCount = 0;
			int typeIndexesExhaustedCount = 0;
			int setTypeIndexesExhaustedCount = 0;
			bool fixingSuccessions = true;
			while (fixingSuccessions)
			{
				// make sure the successions are in tolerance
				int violationIndx = getSuccessionIndx(rndSet, setArgs);
				if (violationIndx != -1)
				{
					// create an array of all the potential replacent indexes
					int start = violationIndx;
					// The candidate window is the violating run of tol+1 items. Changing any one
					// of them can break the run.
					int end = violationIndx + tol;
					int[] idxs = new int[end - start + 1];
					for (int i = 0; i < idxs.Length; i++)
					{
						idxs[i] = i+start;
					}

					// store the bad types we've encountered (since we swap types next loop)
					ArrayList badIdxs = new ArrayList(setArgs.SuccessionTol+1);

					// the ArrayList of excludedTypeIndxs
					ArrayList excludedTypeIdx = new ArrayList(types.Length);
					
					// set values
					string replacementType = null;
					int newIdx = -1;
					int tmpIdx = -1;
					int tmpIdxCount = 0;
					bool getReplacement = true;
					while (getReplacement)
					{
						if (newIdx != -1)
						{
							// The previous candidate failed, so its position in idxs is excluded
							// before the next draw.
							badIdxs.Add(tmpIdx);
						}

						tmpIdx = getRndIndx(idxs, badIdxs);
						newIdx = idxs[tmpIdx];

						excludedTypeIdx.Clear();
						// The current type is excluded first so the replacement always differs
						// from it.
						excludedTypeIdx.Add(getTypeIndx(types, rndSet[newIdx]));
						replacementType = types[getRndIndx(types, excludedTypeIdx)];

						bool getValidReplacement = true;
						while (getValidReplacement)
						{
							// if we've found a replacement that doesnt violate...
							if (checkReplacement(rndSet, newIdx, replacementType, setArgs))
							{
								// we are finished
								getReplacement = false;
								getValidReplacement = false;
							}
							else
							{
								tmpIdxCount++;
									
								// our last attempt was a no-go, lets exclude it
								excludedTypeIdx.Add(getTypeIndx(types, replacementType));
							
								// and refetch a new type (if we still have some left)
								if (excludedTypeIdx.Count < types.Length)
								{
									replacementType = types[getRndIndx(types, excludedTypeIdx)];
								}
								else
								{
									// we have exhausted our indexes (for this set), just try another new and random replacement type index
									getValidReplacement = false;
								}
							}
						}

						// is there anymore to try?
						if (badIdxs.Count+1 >= idxs.Length)
						{
							OnViolationGroupingIndexesExhausted(new ProgressEventArgs(Process.ViolationGroupingIndexesExhausted, ++typeIndexesExhaustedCount, setArgs));
							getReplacement = false;
						}
					}

					// replace the index with the new type (if its the same number as the orig, then just keep it that way)
					// NOTICE: ignoreIndx2 = false
					if (setArgs.forceEqualTypes)
					{
						// With equal counts, each type fills Length/types.Length slots, so this
						// many slots hold another type. For example, 12 slots and 3 types give 8.
						int uniqueTypesCount = rndSet.Length - rndSet.Length / types.Length;
						int[] uniqueTypesIdx = new int[uniqueTypesCount];
						int uCA = 0;
						for (int i = 0; i < rndSet.Length; i++)
						{
							if (rndSet[i] != rndSet[newIdx])
							{
								uniqueTypesIdx[uCA++] = i;
							}
						}
						ArrayList badUniqueIdxs = new ArrayList();
						int newUniqueIdx = -1;
						int tmpUniqueIdx = -1;
						tmpIdxCount = 0;
						getReplacement = true;
						while (getReplacement)
						{
							if (newUniqueIdx != -1)
							{
								badUniqueIdxs.Add(tmpUniqueIdx);
							}

							tmpUniqueIdx = getRndIndx(uniqueTypesIdx, badUniqueIdxs);
							newUniqueIdx = uniqueTypesIdx[tmpUniqueIdx];

							// if we've found a replacement that doesnt violate...
							// The partner's own type is what the swap writes at newIdx.
							if (checkReplacement(rndSet, newUniqueIdx, rndSet[newIdx], newIdx, rndSet[newUniqueIdx], false, setArgs))
							{
								// we are finished
								getReplacement = false;
							}
							else
							{
								tmpIdxCount++;
							}

							// is there anymore to try?
							if (badUniqueIdxs.Count+1 >= uniqueTypesIdx.Length)
							{
								OnSetTypeIndexesExhausted(new ProgressEventArgs(Process.SetTypeIndexesExhausted, ++setTypeIndexesExhaustedCount, setArgs));
								getReplacement = false;
							}
						}

						// Swapping instead of overwriting keeps each type's count unchanged.
						string tmpType = rndSet[newIdx];
						rndSet[newIdx] = rndSet[newUniqueIdx];
						rndSet[newUniqueIdx] = tmpType;

						OnSuccessionSwapping(new ProgressEventArgs(Process.SuccessionSwapping, ++succCorrectCount, setArgs));
					}
					else
					{
						// now replace
						rndSet[newIdx] = replacementType;

						OnSuccessionSwapping(new ProgressEventArgs(Process.SuccessionCorrection, ++succCorrectCount, setArgs));
					}

				}
				else
				{
					fixingSuccessions = false;
				}
			}
			return rndSet;
		}







		/// <summary>
		/// determines if the set is within a patter tolerance
		/// </summary>
		/// <param name="rndSet"></param>
		/// <param name="gRule"></param>
		/// <param name="tol"></param>
		/// <returns></returns>
		private bool inPatternTol(string[] rndSet, SetArguments setArgs)
		{
			// if theres no violation...
			int result = getPatternIndx(rndSet, setArgs);
			return result == -1;
		}
		
		/// <summary>
		/// gets the index of  the begining of a pattern violation
		/// </summary>
		/// <param name="rndSet"></param>
		/// <param name="patternRules"></param>
		/// <param name="tol"></param>
		/// <returns></returns>
		private int getPatternIndx(string[] rndSet, SetArguments setArgs)
		{
			// get the pattern rules from the args
			int[][] patternRules = setArgs.patternRules;

			// cycle through our pattern rules
			for (int g = 0; g < patternRules.Length; g++)
			{
				// set this pattern rule
				int gRule = patternRules[g][0];
				int tol = patternRules[g][1];

				// A rule is checked only when the set can hold tol+1 copies of its group and tol
				// is at least 1. The throws inside therefore run only for rules that pass this
				// test.
				if (rndSet.Length >= gRule * (tol + 1) && tol >= 1)
				{
					if (gRule <= 1)
					{
						throw new Exception("Group param must be greater than 1");
					}

					if (tol < 1)
					{
						throw new Exception("Tolerance param must be greater than 0");
					}

					if (rndSet.Length < 4)
					{
						throw new Exception("The number of types passed must 4 or more.");
					}

					if (gRule > rndSet.Length)
					{
						throw new Exception("The group size cannot exceed the number of types passed.");
					}

					// build the tmpGroup
					string[] tmpGroup = new string[gRule];

					// start at the begining
					int groupStartIndex = 0;

					// itorave while our start does not exceed the total list, and theres ~(gRule*2) left too
					bool groupIsDiffFromPrevGroup = true;
					while (groupIsDiffFromPrevGroup)
					{
						// set our tmpGroup anyways (because we may need it)
						bool primativeGroupAlike = true;
						for (int j = 0; j < tmpGroup.Length; j++)
						{
							tmpGroup[j] = rndSet[groupStartIndex + j];
							
							// dont do a lookback if this is the first iteration
							if (j != 0)
							{
								// check for some normal ball rolling behavior
								if ( primativeGroupAlike && tmpGroup[j] != tmpGroup[j-1])
								{
									primativeGroupAlike = false;
								}
							}
						}

						// if the group holds more than one type, look for patterns
						if (!primativeGroupAlike)
						{
							// start counting occurances of this group in a pattern
							int patternCount = 1;

							// cycle while the next group up is equal to this group
							bool groupIsSameAsNextGroup = true;
							while (groupIsSameAsNextGroup)
							{
								// set the index
								int typeIndx = 0;

								bool indexIsNotTheSame = false;
								while (!indexIsNotTheSame && typeIndx < gRule)
								{
									// This compares the group patternCount blocks ahead, one item
									// at a time, with tmpGroup.
									if ((rndSet[groupStartIndex + typeIndx + gRule * patternCount]) != tmpGroup[typeIndx])
									{
										indexIsNotTheSame = true;
									}
								
									typeIndx++;
								}

								if (!indexIsNotTheSame)
								{
									patternCount++;
									if (patternCount > tol)
									{
										// The result is the start of the first of tol+1 identical
										// adjacent groups. It does not say which rule failed.
										return groupStartIndex;
									}

									// make sure theres enough room for another group
									if (groupStartIndex + gRule - 1 + gRule * patternCount >= rndSet.Length)
									{
										groupIsSameAsNextGroup = false;
									}
								}
								else
								{
									groupIsSameAsNextGroup = false;
								}
							}

						}

						// iterate forward by one each time
						groupStartIndex++;

						// make sure theres a room for more groups to check against, if not then break
						if (groupStartIndex + gRule - 1 + gRule >= rndSet.Length)
						{
							groupIsDiffFromPrevGroup = false;
						}
					}
				}
			}
			return -1;	
		}
		
		/// <summary>
		/// this changes the rndSet to comply with the specified pattern and tolerance
		/// </summary>
		/// <param name="setArgs"></param>
		/// <param name="rndSet"></param>
		/// <param name="types"></param>
		/// <param name="gRule"></param>
		/// <param name="tol"></param>
		/// <returns></returns>
		private string[] fixPatterns(string[] rndSet, SetArguments setArgs)
		{
			// get stnd args
			string[] types = setArgs.Types;

			int Vg = 0;
			int violationGroupingIndexesExhaustedCount = 0;
			int patternIndexesExhaustedCount = 0;

			// itorate through the rules, a rule at a time
			for (int g = 0; g < setArgs.patternRules.Length; g++)
			{
				// set the rule and tolerance
				int gRule = setArgs.patternRules[g][0];
				int tol = setArgs.patternRules[g][1];

				// fix this rule's patterns while there are occurances left to fix
				bool patternFixesRemain = true;
				while (patternFixesRemain)
				{
					// getPatternIndx checks every rule, so this loop may fix a violation of
					// another rule while iterating rule g.
					int gStart = getPatternIndx(rndSet, setArgs);
					if (gStart != -1)
					{
						// setup vars and const
						int gEnd = gStart + ((tol+1) * gRule - 1);

						// ensure the indexes start and end within bounds
						if (gStart < 0)
						{
							gStart = 0;
						}

						if (gEnd >= rndSet.Length)
						{
							gEnd = rndSet.Length - 1;
						}

						// create an array of all the potential indexes we can use
						int[] avIdxs = new int[(gEnd) - (gStart)+1];
						for (int m = 0; m < avIdxs.Length; m++)
						{
							avIdxs[m] = m+gStart;
						}

						// create an ArrayList to keep track of already checked indices
						ArrayList badIdxs = new ArrayList();

						// the ArrayList of unviable types
						ArrayList badTypes = new ArrayList();

						// create a a few types index vars that will be used in the near future
						int replacementType = -1;
						int newIdx = -1;
						int tmpIdx = -1;
						int tmpIdxCount = 0;
						bool getReplacement = true;
						while (getReplacement)
						{
							// make sure we are not resubmitted bad tmp indexes in the filed
							if (newIdx != -1)
							{
								badIdxs.Add(tmpIdx);
							}

							tmpIdx = getRndIndx(avIdxs, badIdxs);
							newIdx = avIdxs[tmpIdx];

							// fetch a random type
							badTypes.Clear();
							// prime the typeIndex loop with a type that is the current type to ensure its changed
							badTypes.Add(getTypeIndx(types, rndSet[newIdx]));
							replacementType = getRndIndx(types, badTypes);

							bool getValidReplacement = true;
							while (getValidReplacement)
							{
								if (checkReplacement(rndSet, newIdx, types[replacementType], setArgs))
								{
									// we are finished
									getReplacement = false;
									getValidReplacement = false;
								}
								else
								{
									tmpIdxCount++;
									
									// our last attempt was a no-go, lets exclude it
									badTypes.Add(getTypeIndx(types, types[replacementType]));
							
									// and refetch a new type (if we still have some left)
									if (badTypes.Count < types.Length)
									{
										replacementType = getRndIndx(types, badTypes);
									}
									else
									{
										// we have exhausted our indexes (for this set), just try another new and random replacement type index
										getValidReplacement = false;
									}
								}
							}

							// is there anymore to try?
							if (badIdxs.Count+1 >= avIdxs.Length)
							{
								OnViolationGroupingIndexesExhausted(new ProgressEventArgs(Process.ViolationGroupingIndexesExhausted, ++violationGroupingIndexesExhaustedCount, setArgs));
								getReplacement = false;
							}
						}


						// replace the index with the new type (if its the same number as the orig, then just keep it that way)
						// NOTICE: ignoreIndx2 = false
						if (setArgs.forceEqualTypes)
						{
							int uniqueTypesCount = rndSet.Length - rndSet.Length / types.Length;
							int[] uniqueTypesIdx = new int[uniqueTypesCount];
							int uCA = 0;
							for (int i = 0; i < rndSet.Length; i++)
							{
								if (rndSet[i] != rndSet[newIdx])
								{
									uniqueTypesIdx[uCA++] = i;
								}
							}
							ArrayList badUniqueIdxs = new ArrayList();
							int newUniqueIdx = -1;
							int tmpUniqueIdx = -1;
							tmpIdxCount = 0;
							getReplacement = true;
							while (getReplacement)
							{
								if (newUniqueIdx != -1)
								{
									badUniqueIdxs.Add(tmpUniqueIdx);
								}

								tmpUniqueIdx = getRndIndx(uniqueTypesIdx, badUniqueIdxs);
								newUniqueIdx = uniqueTypesIdx[tmpUniqueIdx];

								// if we've found a replacement that doesnt violate...
								// The partner's own type is what the swap writes at newIdx.
								if (checkReplacement(rndSet, newUniqueIdx, rndSet[newIdx], newIdx, rndSet[newUniqueIdx], false, setArgs))
								{
									// we are finished
									getReplacement = false;
								}
								else
								{
									tmpIdxCount++;
								}

								// is there anymore to try?
								if (badUniqueIdxs.Count+1 >= uniqueTypesIdx.Length)
								{
									OnSetTypeIndexesExhausted(new ProgressEventArgs(Process.SetTypeIndexesExhausted, ++patternIndexesExhaustedCount, setArgs));
									getReplacement = false;
								}
							}

							string tmpType = rndSet[newIdx];
							rndSet[newIdx] = rndSet[newUniqueIdx];
							rndSet[newUniqueIdx] = tmpType;

							OnPatternSwapping(new ProgressEventArgs(Process.PatternSwapping, ++Vg, setArgs));
						}
						else
						{
							// now replace
							rndSet[newIdx] = types[replacementType];

							OnPatternSwapping(new ProgressEventArgs(Process.PatternCorrection, ++Vg, setArgs));
						}
					}
					else
					{
						// no Violation found.. try the next rool
						patternFixesRemain = false;
					}
				}
			}
			return rndSet;
		}

		/// <summary>
		/// checks to see of a replacment can be made to the rndSet, 
		/// outputs bool true if its ok to replace this index w/ type1
		/// or if you're swapping 2 indxs (as w/ Successions) a second 
		/// replacementType (type2) and its index (indx2) are required
		/// </summary>
		/// <param name="rndSet"></param>
		/// <param name="indx1"></param>
		/// <param name="type1"></param>
		/// <param name="indx2"></param>
		/// <param name="type2"></param>
		/// <returns></returns>
		private bool checkReplacement(string[] rndSet, int indx1, string typeReplacement1, int indx2, string typeReplacement2, bool ignoreIndx2, SetArguments setArgs)
		{

			/// CHECK THE SUCCESSIONS ///
			if (setArgs.SuccessionTol > 0)
			{
			
				/// CREATE A COLLECTION OF THE ITEMS TO LOOK AT (ONLY WHAT IS NEAR THE REPLACEMENT INDEX PLS)
				int start = indx1 - setArgs.SuccessionTol;
				int end = indx1 + setArgs.SuccessionTol;

				/// ARRAY DIMENSIONING ///
				// ensure the indexes staty within bounds
				if (start < 0)
				{
					start = 0;
				}
				if (end >= rndSet.Length)
				{
					end = rndSet.Length - 1;
				}


				/// VERIFY THERE ARE NO VIOLATIONS ///
				string lastType = "";
				int succCount = 0;
				// The scan uses the replacement types at indx1 and indx2 without changing rndSet.
				for (int i = start; i <= end; i++)
				{
					string curType;
					if (i == indx1)
					{
						curType = typeReplacement1;
					}
					else if (!(ignoreIndx2) && i == indx2)
					{
						curType = typeReplacement2;
					}
					else
					{
						// set the last and current types
						curType = rndSet[i];
					}


					// if this a new replacement (or the first)
					if (i == start)
					{
						// initialize 
						lastType = curType;
						succCount = 1;
					}
					else if (curType == lastType)
					{
						succCount++;
						if (succCount > setArgs.SuccessionTol)
						{
							// stop, violation found
							return false;
						}
					}
					else
					{
						// reset the local vars for the new replacement
						lastType = curType;
						succCount = 1;
					}
				}
			}


			/// CHECK THE PATTERNS ///
			if (setArgs.patternRules == null || setArgs.patternRules.Length == 0)
			{
				return true;
			}
			else
			{
				/// ITERATE THROUGH THE PATTERN RULES ///
				for (int g = 0; g < setArgs.patternRules.Length; g++)
				{
					int groupSize = setArgs.patternRules[g][0];
					int pTol = setArgs.patternRules[g][1];
					// This gate uses groupSize*pTol, while getPatternIndx uses groupSize*(pTol+1).
					// The two can differ on short sets.
					if (pTol > 0 && rndSet.Length >= groupSize * pTol)
					{
						/// CREATE THE HYPO REPLACE GROUP ///

						// set boundries around the location the replacement wishes to take place
						// put the start index back as many as can be covered by the tolerance
						int start = indx1 - (pTol + 1) * groupSize + 1;

						// ensure the added replacment index goes the other way
						int end = indx1 + (pTol + 1) * groupSize - 1;


						/// ARRAY DIMENSIONING ///
						// ensure the indexes stat within bounds
						if (start < 0)
						{
							start = 0;
						}

						if (end >= rndSet.Length)
						{
							end = rndSet.Length - 1;
						}

						/// CREATE THE HYPO GROUP ///	Verfify there are no violations ///

						// cache the items of the hypo 
						string[] hGroup = new string[groupSize];

						// fill in the setItems up to the setItem of the replacement field
						int idx = start;

						// flag to discontinue itoration
						bool complete = false;
						while (!complete)
						{
							// check the group
							bool singleType = true;
							for (int i = 0; i < hGroup.Length; i++)
							{
								string addType;

								// if its the replacement field... add the new type
								if (idx + i == indx1)
								{
									addType = typeReplacement1;
								}
								else if (!(ignoreIndx2) && idx + i == indx2)
								{
									addType = typeReplacement2;
								}
								else
								{
									addType = rndSet[idx + i];
								}

								// add the type to the hypoGroup Slot!
								hGroup[i] = addType;

								// check for some normal ball rolling behavior
								if (i != 0)
								{
									if (singleType && hGroup[i] != hGroup[i - 1])
									{
										singleType = false;
									}
								}
							}

							// if we have more than one type, look for violations
							if (!singleType)
							{
								// start counting occurances of this group in a pattern
								int gCount = 1;

								// cycle while the next group up is equal to this group
								bool continueChecking = true;

								// make sure theres enough room for another group
								if (idx + groupSize - 1 + groupSize * gCount > end)
								{
									continueChecking = false;
								}

								while (continueChecking)
								{
									// set the index
									int indx = 0;

									// start a lookup into the next group up
									bool found = false;
									while (!found && indx < groupSize)
									{
										// determine if our replacemnt is in the area
										string curType;

										// if its the replacement field... add the new type
										if (idx + indx + groupSize * gCount == indx1)
										{
											// add the replacement type
											curType = typeReplacement1;
										}
										else if (!(ignoreIndx2) && idx + indx + groupSize * gCount == indx2)
										{
											// add the replacement type
											curType = typeReplacement2;
										}
										else
										{
											// add the original type
											curType = rndSet[idx + indx + groupSize * gCount];
										}

										// found a different group
										if (curType != hGroup[indx])
										{
											found = true;
										}
										indx++;
									}

									// determine if we found another group
									if (!found)
									{
										// increase the group count
										gCount++;

										// determine if this conflicts
										if (gCount > pTol)
										{
											// stop, violation found
											return false;
										}

										// make sure theres enough room for another group
										if (idx + groupSize - 1 + groupSize * gCount > end)
										{
											continueChecking = false;
										}
									}
									else
									{
										// no more groups to check, dont check again
										continueChecking = false;
									}
								}
							}


							// increment 1 forever
							idx++;

							// make sure theres a room for more groups to check against, if not then break
							if (idx + groupSize - 1 + groupSize > end)
							{
								complete = true;
							}
						}
					}
				}
				return true;
			}
		}
		#endregion internal generation methods

		#region fucntion overloads

		/// <summary>
		/// same as above, but we are checking the index on its own
		/// </summary>
		/// <param name="rndSet"></param>
		/// <param name="indx1"></param>
		/// <param name="typeReplacement1"></param>
		/// <param name="setArgs"></param>
		/// <returns></returns>
		private bool checkReplacement(string[] rndSet, int indx1, string typeReplacement1, SetArguments setArgs)
		{
			// ignoreIndx2 is true here, so indx2 -1 and the empty type are never read.
			return checkReplacement(rndSet, indx1, typeReplacement1, -1, "", true, setArgs);
		}

		#endregion function overloads

		#region extension tool

		/// <summary>
		/// returns the index of the type of the string array
		/// </summary>
		/// <param name="types"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		private int getTypeIndx(string[] types, string type)
		{
			for (int i = 0; i < types.Length; i++)
			{
				if (types[i] == type)
				{
					return i;
				}
			}
			// -1 means the type is not in types. Callers use the result as an exclusion without
			// checking it.
			return -1;
		}

		/// <summary>
		/// return a random index from a given list of indexes
		/// </summary>
		/// <param name="listOfIndexes"></param>
		/// <param name="excludedIndexes"></param>
		/// <returns></returns>
		private int getRandomIndex(int[] listOfIndexes, ArrayList excludedIndexes)
		{
			// set the default not found answer
			int result = -1;

			if (excludedIndexes.Count <= 0)
			{
				result = listOfIndexes[rnd.Next(0, listOfIndexes.Length)];
			}
			else
			{
				if (excludedIndexes.Count >= listOfIndexes.Length)
				{
					// error! there are no more available
					throw new Exception("Exclushion list is as big (or bigger) then the list of indexes!");
				}

				// randomly pick an index
				int randomNumber = rnd.Next(0, (listOfIndexes.Length - excludedIndexes.Count));
				// Only getRndIndx is called in this class, and this method is not.
				int indxCount = -1;
				int incCount = -1;
				while (incCount < randomNumber && indxCount < listOfIndexes.Length)
				{
					indxCount++;
					if (!excludedIndexes.Contains(excludedIndexes[indxCount]))
					{
						incCount++;
					}
				}
				result = listOfIndexes[indxCount];
			}
			return result;
		}

		/// <summary>
		/// returns a random index in the range of the list that is not already in the exc list
		/// </summary>
		/// <param name="list"></param>
		/// <param name="excludedIndxs"></param>
		/// <returns></returns>
		private int getRndIndx(int[] list, ArrayList excludedIndxs)
		{
			// Throws when every position is excluded, so callers must stop once
			// excludedIndxs.Count + 1 reaches list.Length.
			if (list.Length <= excludedIndxs.Count)
			{
				throw new Exception("Exclushion list is as big as list!");
			}
			
			// randomly pick an index
			int randomNumber = rnd.Next(0, (list.Length - excludedIndxs.Count));
			// Picks the randomNumber-th index in 0..list.Length-1 that is not in excludedIndxs,
			// and returns a position in list, not a value from it. For example, with list.Length
			// 5, exclusions {1,3} and randomNumber 1, it skips 1, counts 0 and 2, and returns 2.
			int indxCount = 0;
			int incCount = 0;
			bool otherIndxsAvailable = true;
			while (otherIndxsAvailable)
			{
				// search the exlusion list for a violation
				int i = 0;
				bool excIndxFound = false;
				while (!excIndxFound && i < excludedIndxs.Count)
				{
					if (((int)excludedIndxs[i++]) == indxCount)
					{
						excIndxFound = true;
					}
				}

				// if no violation occured
				if (!excIndxFound)
				{
					if (incCount >= randomNumber)
					{
						return indxCount;
					}
					incCount++;
				}
				indxCount++;
			}
			return -1;
		}
		
		/// <summary>
		/// overload, safety method that shouldnt have major problems
		/// </summary>
		/// <param name="list"></param>
		/// <param name="excludedIndxs"></param>
		/// <returns></returns>
		private int getRndIndx(object[] list, ArrayList excludedIndxs)
		{
		
			/// set up vars
			// randomly pick an index
			int randomNumber = rnd.Next(0, (list.Length - excludedIndxs.Count));
			// Same walk as the int[] overload, over the positions of a type array, with
			// excludedIndxs holding type indexes. There is no guard here, so the caller must keep
			// excludedIndxs.Count below list.Length, or rnd.Next gets a bad range.
			int indxCount = 0;
			int incCount = 0;
			bool otherIndxsAvailable = true;
			while (otherIndxsAvailable)
			{
				// search the exlusion list for a violation
				int i = 0;
				bool excIndxFound = false;
				while (!excIndxFound && i < excludedIndxs.Count)
				{
					if (((int)excludedIndxs[i++]) == indxCount)
					{
						excIndxFound = true;
					}
				}

				// if no violation occured
				if (!excIndxFound)
				{
					if (incCount >= randomNumber)
					{
						return indxCount;
					}
					incCount++;
				}
				indxCount++;
			}
			return -1;
		}

		#endregion extension tool
	}
}
