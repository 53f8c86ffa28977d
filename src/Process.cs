using System;

namespace RandomRat
{
    /// <summary>
    /// Process list with a textual property.
    /// </summary>
    public enum Process
    {
        /// <summary>
        /// Performing the initial Generation of a RandomSet
        /// </summary>
        SetGeneration,
        /// <summary>
        /// Performing Criteria Correction by Succession
        /// </summary>
        SuccessionSwapping,
        /// <summary>
        /// Performing Criteria Correction by Pattern
        /// </summary>
        PatternSwapping,
        /// <summary>
        /// Cleaning Up after processing
        /// </summary>
        CleanUp,
        /// <summary>
        /// Index alteration returned OutOfIndexArrayBounds
        /// </summary>
        ViolationGroupingIndexesExhausted,
        /// <summary>
        /// Index alteration returned OutOfIndexValueBounds
        /// </summary>
        SetTypeIndexesExhausted,
        /// <summary>
        /// Correction phases reported alongside the swapping phases above; the shown code does not
        /// set them apart from SuccessionSwapping and PatternSwapping, so keep all four members
        /// when matching on a phase.
        /// </summary>
        SuccessionCorrection,
        /// <summary>
        /// Pattern counterpart of SuccessionCorrection. Adding members after it keeps the existing
        /// numeric values of every earlier member unchanged.
        /// </summary>
        PatternCorrection
    }
}
