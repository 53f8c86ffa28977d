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
        /// Correcting a succession by replacing a type, when equal types are not forced; raised
        /// through the SuccessionSwapping event
        /// </summary>
        SuccessionCorrection,
        /// <summary>
        /// Correcting a pattern by replacing a type; raised through the PatternSwapping event
        /// </summary>
        PatternCorrection
    }
}
