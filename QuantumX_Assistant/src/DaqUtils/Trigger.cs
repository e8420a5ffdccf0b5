/*
 * Collects timestamped samples per channel (X arrays hold timestamps, Y arrays hold values) and
 * cuts windows of TimeWindow length from them for export. Initialize must run after NumChannels,
 * Type and IsSingleShot are set and before any AppendValues call, because it sizes and resets
 * every buffer. With Type None, each AppendValues call cuts a window straight from the new block.
 * With Rising or Falling, blocks pile up in internal buffers while a state machine moves through
 * pre-trigger, arming, edge and window-complete stages; the finished window is copied to the
 * export buffers, which GetValues hands out when DataReady is true.
 */
using System;
using System.Xml.Serialization;

namespace SELDAVIK.DaqUtils
{
    /// <summary>
    /// Only public read/write properties without XmlIgnore take part in XML serialization, so
    /// channel counts and indexes must be set again at runtime.
    /// </summary>
    [Serializable]
    public class Trigger
    {
        /// <summary>
        /// None cuts windows without searching for an edge; Falling and Rising choose the direction
        /// of the level crossing that is searched for.
        /// </summary>
        public enum TriggerType { None, Falling, Rising }

        /// <summary>
        /// Length of every per-channel jagged array; it only takes effect at the next Initialize.
        /// </summary>
        private int mNumChannels = 1;

        private TriggerType mTriggerType = TriggerType.None;
        private double mTimeWindow = 2.0;
        private double mPreTriggerTime = 1.0;
        /// <summary>
        /// When nonzero, PreTriggerTime is derived from TimeWindow, e.g. 50% of 2.0 s gives 1.0 s;
        /// 0 means PreTriggerTime was set as an absolute value.
        /// </summary>
        private byte mPreTriggerPercentage = 50;
        /// <summary>
        /// Width of the band beyond Level that the trigger channel must first reach before a
        /// crossing of Level counts.
        /// </summary>
        private double mHysteresis = 0.0;
        private double mLevel = 10.0;
        private bool mIsSynchronous = true;
        private bool mIsSingleShot = false;

        private int mTriggerChannelIndex = 0;
        /// <summary>
        /// -1 means no X channel, and GetValues then reports the trigger timestamp instead of an X
        /// channel value.
        /// </summary>
        private int mXChannelIndex = -1;

        /// <summary>
        /// Becomes true once a new window is in the export buffers; in trigger mode it is cleared
        /// on the next call that starts in state None or PreTriggerAvailable.
        /// </summary>
        private bool mIsDataReady = false;

        private eTriggerState mTriggerState = eTriggerState.None;
        /// <summary>
        /// Position in the trigger channel's internal buffer where the edge search continues
        /// between calls; it is shifted when old samples are dropped and reset to 0 after an
        /// export.
        /// </summary>
        private int mTriggerSearchIndex = 0;
        /// <summary>
        /// The start of the window that will be exported next. In single-shot mode without a trigger it starts at
        /// double.MaxValue so the first block's earliest timestamp replaces it; otherwise it starts
        /// at 0 so the newest data pushes it forward.
        /// </summary>
        private double mExpectedFirstTimestampInTimeWindow;
        /// <summary>
        /// Number of used entries per internal buffer; the arrays themselves can be longer because
        /// MergeArrays reuses them when they have room.
        /// </summary>
        private int[] mLastValuesLength;
        private double mTriggerXChannelYValue = 0.0;
        private double mTriggerTimestamp = 0.0;

        /// <summary>
        /// Internal buffers are used only in trigger mode; export buffers hold the last finished
        /// window for every channel.
        /// </summary>
        private double[][] mLastXValues;
        private double[][] mLastYValues;
        private double[][] mExportXValues;
        private double[][] mExportYValues;

        /// <summary>
        /// Repeats the field defaults; no buffers exist until Initialize is called.
        /// </summary>
        public Trigger()
        {
            mNumChannels = 1;
            mTriggerType = TriggerType.None;
            mTimeWindow = 2.0;
            mPreTriggerTime = 1.0;
            mPreTriggerPercentage = 50;
            mHysteresis = 0.0;
            mLevel = 10.0;
            mIsSynchronous = true;
            mIsSingleShot = false;
            mTriggerChannelIndex = 0;
            mXChannelIndex = -1;

            TriggerKey = string.Empty;
            XChannelKey = string.Empty;
        }

        public TriggerType Type
        {
            get { return mTriggerType; }
            set { mTriggerType = value; }
        }

        public double TimeWindow
        {
            get { return mTimeWindow; }
            set
            {
                // Values at or below 0.0001 are ignored. With a percentage set, the pre-trigger
                // time follows, e.g. 4.0 s at 25% gives 1.0 s.
                if (value > 0.0001)
                {
                    mTimeWindow = value;

                    if (0 < mPreTriggerPercentage)
                        mPreTriggerTime = mTimeWindow * mPreTriggerPercentage / 100.0;
                }
            }
        }

        public double PreTriggerTime
        {
            get { return mPreTriggerTime; }
            set
            {
                // Negative values are ignored; setting an absolute time clears the percentage, so
                // later TimeWindow changes leave it unchanged.
                if (value >= 0.0)
                {
                    mPreTriggerTime = value;
                    mPreTriggerPercentage = 0;
                }
            }
        }

        public byte PreTriggerPercentage
        {
            get { return mPreTriggerPercentage; }
            set
            {
                // Recomputed from the current window at once; a value of 0 gives a pre-trigger
                // time of 0 and stops later TimeWindow changes from rescaling it.
                mPreTriggerPercentage = value;
                mPreTriggerTime = mTimeWindow * mPreTriggerPercentage / 100.0;
            }
        }

        public double Hysteresis
        {
            get { return mHysteresis; }
            set { mHysteresis = value; }
        }

        public double Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        public bool IsSynchronous
        {
            get { return mIsSynchronous; }
            set { mIsSynchronous = value; }
        }

        [XmlElement("SingleShot")]
        public bool IsSingleShot
        {
            get { return mIsSingleShot; }
            set { mIsSingleShot = value; }
        }

        /// <summary>
        /// Not serialized; must match the jagged arrays passed to AppendValues.
        /// </summary>
        [XmlIgnore]
        public int NumChannels
        {
            get { return mNumChannels; }
            set { mNumChannels = value; }
        }

        public string TriggerKey { get; set; }

        [XmlIgnore]
        public int TriggerIndex
        {
            get { return mTriggerChannelIndex; }
            set { mTriggerChannelIndex = value; }
        }

        [XmlIgnore]
        public string XChannelKey { get; set; }

        [XmlIgnore]
        public int XChannelIndex
        {
            get { return mXChannelIndex; }
            set { mXChannelIndex = value; }
        }

        /// <summary>
        /// True only between finding the edge and having the full window; once the window is
        /// complete the state is DataReady and this returns false.
        /// </summary>
        public bool IsTriggered
        {
            get { return mTriggerState == eTriggerState.Triggered; }
        }

        public bool DataReady
        {
            get { return mIsDataReady; }
        }

        private void InitBuffers()
        {
            mTriggerState = eTriggerState.None;
            mTriggerSearchIndex = 0;
            // Single-shot without trigger starts at double.MaxValue so the first block's smallest
            // timestamp replaces it; every other mode starts at 0 and moves forward.
            mExpectedFirstTimestampInTimeWindow = (mIsSingleShot && mTriggerType == TriggerType.None) ? double.MaxValue : 0.0;
            mTriggerTimestamp = 0.0;
            mTriggerXChannelYValue = 0.0;

            mLastValuesLength = new int[NumChannels];
            mLastXValues = new double[mNumChannels][];
            mLastYValues = new double[mNumChannels][];

            mExportXValues = new double[mNumChannels][];
            mExportYValues = new double[mNumChannels][];

            for (int i = 0; i < mNumChannels; ++i)
            {
                mLastXValues[i] = new double[0];
                mLastYValues[i] = new double[0];
                mExportXValues[i] = new double[0];
                mExportYValues[i] = new double[0];
            }
        }

        /// <summary>
        /// Each call marks data as ready, even when the cut leaves a channel's export arrays empty.
        /// </summary>
        private void HandleNoneTrigger(double[][] newXValues, double[][] newYValues)
        {
            FindExpectedFirstTimestampInTimeWindowNoneTrigger(newXValues, newYValues);
            MoveDataToTriggerShotBuffersNoneTrigger(newXValues, newYValues);
            mIsDataReady = true;
        }

        /// <summary>
        /// Continuous mode raises the start to the largest (last timestamp - window) over all
        /// channels, e.g. channels ending at 10.0 and 9.5 with a 2.0 s window give 8.0; the start
        /// never moves back. Single-shot lowers it to the smallest first timestamp, so the window
        /// stays fixed to the earliest data seen.
        /// </summary>
        private void FindExpectedFirstTimestampInTimeWindowNoneTrigger(double[][] newXValues, double[][] newYValues)
        {
            for (int i = 0; i < mNumChannels; ++i)
            {
                int numNewValues = newXValues[i].Length;
                if (numNewValues == 0)
                    continue;

                if (!mIsSingleShot)
                {
                    // find the maximum of all channels' minimum timestamps to be contained in the time window
                    // i.e. the maximum of all channels' (lastTimestamp - timeWindow)
                    double channelExpectedFirstTimestampInTimeWindow = newXValues[i][numNewValues - 1] - mTimeWindow;
                    if (mExpectedFirstTimestampInTimeWindow < channelExpectedFirstTimestampInTimeWindow)
                        mExpectedFirstTimestampInTimeWindow = channelExpectedFirstTimestampInTimeWindow;
                }
                else
                {
                    // find the minimum of all channels' minimum timestamps
                    double channelFirstTimestamp = newXValues[i][0];
                    if (mExpectedFirstTimestampInTimeWindow > channelFirstTimestamp)
                        mExpectedFirstTimestampInTimeWindow = channelFirstTimestamp;
                }
            }
        }

        private void MoveDataToTriggerShotBuffersNoneTrigger(double[][] newXValues, double[][] newYValues)
        {
            double expectedLastTimestampInTimeWindow = mExpectedFirstTimestampInTimeWindow + mTimeWindow;

            for (int i = 0; i < mNumChannels; ++i)
                MoveDataToExportTargetsNoneTrigger(i, newXValues[i], newYValues[i], mExpectedFirstTimestampInTimeWindow, expectedLastTimestampInTimeWindow);
        }

        /// <summary>
        /// Continuous mode keeps everything from the start onward; single-shot also drops samples
        /// after the end. For x = 7,8,9,10: start 8 keeps 8,9,10; single-shot start 7 with end 9
        /// keeps 7,8,9.
        /// </summary>
        private void MoveDataToExportTargetsNoneTrigger(int channelIndex, double[] xValues, double[] yValues, double expectedFirstTimestampInTimeWindow, double expectedLastTimestampInTimeWindow)
        {
            int startIndex = 0;
            int numValues = xValues.Length;

            if (mIsSingleShot)
            {
                while (0 < numValues && xValues[numValues - 1] > expectedLastTimestampInTimeWindow)
                    --numValues;
            }
            while (startIndex < numValues && xValues[startIndex] < expectedFirstTimestampInTimeWindow)
                ++startIndex;
            // If every sample lies before the start, startIndex equals numValues and the channel
            // exports an empty array.
            if (startIndex > 0)
                numValues -= startIndex;

            mExportXValues[channelIndex] = new double[numValues];
            mExportYValues[channelIndex] = new double[numValues];

            Array.Copy(xValues, startIndex, mExportXValues[channelIndex], 0, numValues);
            Array.Copy(yValues, startIndex, mExportYValues[channelIndex], 0, numValues);
        }

        /// <summary>
        /// The checks run in state order and each successful check advances the state, so one call
        /// can go from None to DataReady; a failed check returns and waits for the next block.
        /// </summary>
        private void HandleTrigger(double[][] newXValues, double[][] newYValues)
        {
            AppendNewDataToInternalBuffers(newXValues, newYValues);

            if (mTriggerState == eTriggerState.None ||
                mTriggerState == eTriggerState.PreTriggerAvailable)
                mIsDataReady = false;

            if ((mTriggerState == eTriggerState.None) &&
                (!IsPreTriggerTimeAvailable()))
                return;

            if ((mTriggerState == eTriggerState.PreTriggerAvailable) &&
                (!IsPreHysteresisTriggerIndexAvailable()))
                return;

            if ((mTriggerState == eTriggerState.TriggerArmed) &&
                (!IsTriggerIndexAvailable()))
                return;

            if ((mTriggerState == eTriggerState.Triggered) &&
                (!IsTimeWindowAvailable()))
                return;

            if (mTriggerState == eTriggerState.DataReady)
            {
                MoveDataToExportBuffers();
                mIsDataReady = true;
            }
        }

        /// <summary>
        /// Drops samples older than the current window start from each channel, then appends the
        /// new block.
        /// </summary>
        private void AppendNewDataToInternalBuffers(double[][] newXValues, double[][] newYValues)
        {
            for (int i = 0; i < mNumChannels; ++i)
            {
                // remove old samples
                int startIndex = 0;
                int lastValuesLength = mLastValuesLength[i];
                double[] lastXValues = mLastXValues[i];

                while (startIndex < lastValuesLength &&
                    lastXValues[startIndex] < mExpectedFirstTimestampInTimeWindow)
                    ++startIndex;
                if (startIndex > 0)
                {
                    lastValuesLength -= startIndex;

                    // Keeps the search index on the same sample after the buffer's front is
                    // removed.
                    if (i == mTriggerChannelIndex)
                        mTriggerSearchIndex -= startIndex;
                }
                else if (i == mTriggerChannelIndex &&
                         mTriggerState == eTriggerState.None)
                {
                    // With nothing dropped and no search in progress, the search resumes at the
                    // first sample of the new block.
                    mTriggerSearchIndex = lastValuesLength;
                }

                // MergeArrays moves the kept old samples to the front, appends the new block and
                // returns the new used length.
                mLastValuesLength[i] = MergeArrays(newXValues[i], newYValues[i], ref mLastXValues[i], ref mLastYValues[i], startIndex, lastValuesLength);
            }
        }

        /// <summary>
        /// Requires the trigger channel to cover at least PreTriggerTime from its first buffered
        /// sample, so a later edge has its full history. Example: first x 0.0, pre-trigger 1.0,
        /// last x 1.2: the search moves to the first sample at or after 1.0, and the window start
        /// becomes that timestamp - 1.0.
        /// </summary>
        private bool IsPreTriggerTimeAvailable()
        {
            bool isPreTriggerDataAvailable;
            int numValues = mLastValuesLength[mTriggerChannelIndex];
            if (numValues == 0)
                return false;

            double[] xValues = mLastXValues[mTriggerChannelIndex];
            double expectedLastTimestampPreTriggerTime = xValues[0] + mPreTriggerTime;
            isPreTriggerDataAvailable = expectedLastTimestampPreTriggerTime <= xValues[numValues - 1];
            if (!isPreTriggerDataAvailable)
            {
                mTriggerSearchIndex = numValues;
            }
            else
            {
                while (mTriggerSearchIndex < numValues && xValues[mTriggerSearchIndex] < expectedLastTimestampPreTriggerTime)
                    ++mTriggerSearchIndex;

                // The search index is valid here because the last sample itself meets the loop's
                // stop condition.
                mExpectedFirstTimestampInTimeWindow = xValues[mTriggerSearchIndex] - mPreTriggerTime;
                mTriggerState = eTriggerState.PreTriggerAvailable;
            }
            return isPreTriggerDataAvailable;
        }

        /// <summary>
        /// Arms the trigger: Rising needs a sample at or below Level - Hysteresis, Falling one at
        /// or above Level + Hysteresis; e.g. Level 10 with Hysteresis 0.5 needs a rising signal to
        /// drop to 9.5 first.
        /// </summary>
        private bool IsPreHysteresisTriggerIndexAvailable()
        {
            bool isPreTriggerValueAvailable;
            int numValues = mLastValuesLength[mTriggerChannelIndex];
            double[] yValues = mLastYValues[mTriggerChannelIndex];

            if (mTriggerType == TriggerType.Rising)
            {
                double testValue = mLevel - mHysteresis;
                while (mTriggerSearchIndex < numValues && yValues[mTriggerSearchIndex] > testValue)
                    ++mTriggerSearchIndex;
            }
            else
            {
                double testValue = mLevel + Hysteresis;
                while (mTriggerSearchIndex < numValues && yValues[mTriggerSearchIndex] < testValue)
                    ++mTriggerSearchIndex;
            }
            isPreTriggerValueAvailable = mTriggerSearchIndex < numValues;
            if (!isPreTriggerValueAvailable)
            {
                // With no arming sample yet, the start moves to (last sample - pre-trigger time)
                // so the next append drops data that is no longer needed.
                mExpectedFirstTimestampInTimeWindow = mLastXValues[mTriggerChannelIndex][numValues - 1] - mPreTriggerTime;
                return isPreTriggerValueAvailable;
            }
            else
            {
                mExpectedFirstTimestampInTimeWindow = mLastXValues[mTriggerChannelIndex][mTriggerSearchIndex] - mPreTriggerTime;
                mTriggerState = eTriggerState.TriggerArmed;
            }
            return isPreTriggerValueAvailable;
        }

        /// <summary>
        /// Searches onward from the arming sample: Rising stops at the first value at or above
        /// Level, Falling at the first value at or below it. An edge at 5.3 s with 1.0 s
        /// pre-trigger and a 2.0 s window fixes the window at 4.3 to 6.3 s.
        /// </summary>
        private bool IsTriggerIndexAvailable()
        {
            bool isTriggered;
            int numValues = mLastValuesLength[mTriggerChannelIndex];
            double[] yValues = mLastYValues[mTriggerChannelIndex];

            if (mTriggerType == TriggerType.Rising)
            {
                while (mTriggerSearchIndex < numValues && yValues[mTriggerSearchIndex] < mLevel)
                    ++mTriggerSearchIndex;
            }
            else
            {
                while (mTriggerSearchIndex < numValues && yValues[mTriggerSearchIndex] > mLevel)
                    ++mTriggerSearchIndex;
            }
            isTriggered = mTriggerSearchIndex < numValues;
            if (!isTriggered)
            {
                mExpectedFirstTimestampInTimeWindow = mLastXValues[mTriggerChannelIndex][numValues - 1] - mPreTriggerTime;
                return isTriggered;
            }
            else
            {
                mTriggerTimestamp = mLastXValues[mTriggerChannelIndex][mTriggerSearchIndex];
                mExpectedFirstTimestampInTimeWindow = mTriggerTimestamp - mPreTriggerTime;
                mTriggerState = eTriggerState.Triggered;
            }
            return isTriggered;
        }

        /// <summary>
        /// Every channel must hold a sample at or after the window end; an empty channel holds the
        /// state at Triggered.
        /// </summary>
        private bool IsTimeWindowAvailable()
        {
            double expectedLastTimestampInTimeWindow = mExpectedFirstTimestampInTimeWindow + mTimeWindow;
            for (int i = 0; i < mNumChannels; ++i)
            {
                int numValues = mLastValuesLength[i];
                if ((numValues == 0) || (mLastXValues[i][numValues - 1] < expectedLastTimestampInTimeWindow))
                    return false;
            }

            if (0 <= mXChannelIndex)
            {
                int startIndex = 0;
                int lastValuesLength = mLastValuesLength[mXChannelIndex];
                double[] xValues = mLastXValues[mXChannelIndex];
                while (startIndex < lastValuesLength && xValues[startIndex] < mTriggerTimestamp)
                    ++startIndex;
                // Takes the X channel's value at the first sample at or after the trigger time. If
                // none exists, the last valid sample is used instead.
                mTriggerXChannelYValue = mLastYValues[mXChannelIndex][System.Math.Min(startIndex, lastValuesLength - 1)];
            }

            mTriggerState = eTriggerState.DataReady;
            return true;
        }

        /// <summary>
        /// The next window starts at the later of the exported end and (newest trigger channel
        /// sample - window), e.g. end 6.3, newest 9.0, window 2.0 gives 7.0, so windows never
        /// overlap and stale data is skipped.
        /// </summary>
        private void MoveDataToExportBuffers()
        {
            double expectedLastTimestampInTimeWindow = mExpectedFirstTimestampInTimeWindow + mTimeWindow;
            double newExpectedFirstTimestampInTimeWindow = System.Math.Max(expectedLastTimestampInTimeWindow, mLastXValues[mTriggerChannelIndex][mLastValuesLength[mTriggerChannelIndex] - 1] - mTimeWindow);

            for (int i = 0; i < mNumChannels; ++i)
                MoveDataToExportBuffersAndCleanupInternalBuffers(i, mExpectedFirstTimestampInTimeWindow, expectedLastTimestampInTimeWindow, newExpectedFirstTimestampInTimeWindow);

            mExpectedFirstTimestampInTimeWindow = newExpectedFirstTimestampInTimeWindow;
            mTriggerState = eTriggerState.None;
        }

        /// <summary>
        /// Copies the samples inside the window to fresh export arrays, then drops everything
        /// before the next window start and moves the rest to the front of the same arrays.
        /// </summary>
        private void MoveDataToExportBuffersAndCleanupInternalBuffers(int channelIndex, double expectedFirstTimestampInTimeWindow, double expectedLastTimestampInTimeWindow, double newExpectedFirstTimestampInTimeWindow)
        {
            double[] xValues = mLastXValues[channelIndex];
            double[] yValues = mLastYValues[channelIndex];

            int startIndex = 0;
            int lastValuesLength = mLastValuesLength[channelIndex];

            while (0 < lastValuesLength && xValues[lastValuesLength - 1] > expectedLastTimestampInTimeWindow)
                --lastValuesLength;
            while (startIndex < lastValuesLength && xValues[startIndex] < expectedFirstTimestampInTimeWindow)
                ++startIndex;
            if (startIndex > 0)
                lastValuesLength -= startIndex;

            mExportXValues[channelIndex] = new double[lastValuesLength];
            mExportYValues[channelIndex] = new double[lastValuesLength];
            Array.Copy(xValues, startIndex, mExportXValues[channelIndex], 0, lastValuesLength);
            Array.Copy(yValues, startIndex, mExportYValues[channelIndex], 0, lastValuesLength);

            // Index of the first sample after the exported range.
            startIndex += lastValuesLength;
            lastValuesLength = mLastValuesLength[channelIndex];
            while (startIndex < lastValuesLength && xValues[startIndex] < newExpectedFirstTimestampInTimeWindow)
                ++startIndex;
            lastValuesLength -= startIndex;
            mLastValuesLength[channelIndex] = lastValuesLength;
            // Array.Copy handles overlapping ranges in one array as if the source were copied
            // first, so the shift in place keeps every value.
            Array.Copy(xValues, startIndex, xValues, 0, lastValuesLength);
            Array.Copy(yValues, startIndex, yValues, 0, lastValuesLength);

            if (channelIndex == mTriggerChannelIndex)
                mTriggerSearchIndex = 0;
        }

        /// <summary>
        /// targetStartIndex is the first old sample to keep and targetUsageLength the count kept.
        /// New arrays are allocated only when capacity is too small. Example: capacity 10, keeping
        /// 4 from index 3 plus 5 new: old values go to 0..3, new ones to 4..8, result 9.
        /// </summary>
        private static int MergeArrays(double[] newXValues, double[] newYValues, ref double[] targetXValues, ref double[] targetYValues, int targetStartIndex, int targetUsageLength)
        {
            int numNewValues = newXValues.Length;
            int resultArraysLength = numNewValues + targetUsageLength;

            double[] resultXValues;
            double[] resultYValues;
            // still old arrays in use?
            bool isReallocationNeeded = targetXValues.Length < resultArraysLength;
            if (isReallocationNeeded)
            {	// allocate new arrays
                resultXValues = new double[resultArraysLength];
                resultYValues = new double[resultArraysLength];
            }
            else
            {	// use the old ones
                resultXValues = targetXValues;
                resultYValues = targetYValues;
            }

            // Old samples are copied only when they must shift or go to new arrays; the
            // non-short-circuit | gives the same result as || for these two bools.
            if (0 < targetUsageLength && (0 < targetStartIndex | isReallocationNeeded))
            {	// move the values into the target arrays that has not been read yet
                Array.Copy(targetXValues, targetStartIndex, resultXValues, 0, targetUsageLength);
                Array.Copy(targetYValues, targetStartIndex, resultYValues, 0, targetUsageLength);
            }
            if (0 < numNewValues)
            {	// append the new values at the end
                Array.Copy(newXValues, 0, resultXValues, targetUsageLength, numNewValues);
                Array.Copy(newYValues, 0, resultYValues, targetUsageLength, numNewValues);
            }
            if (isReallocationNeeded)
            {
                targetXValues = resultXValues;
                targetYValues = resultYValues;
            }
            // Returns the used length, which can be smaller than the array length.
            return resultArraysLength;
        }

        public void Initialize()
        {
            InitBuffers();
        }

        public void AppendValues(double[][] newXValues, double[][] newYValues)
        {
            if (mTriggerType == TriggerType.None)
                HandleNoneTrigger(newXValues, newYValues);
            else
                HandleTrigger(newXValues, newYValues);
        }

        /// <summary>
        /// Hands out the export arrays themselves; later exports put new per-channel arrays into
        /// those same outer arrays.
        /// </summary>
        public void GetValues(out double[][] xValues, out double[][] yValues, out double triggerXValue)
        {
            xValues = mExportXValues;
            yValues = mExportYValues;
            // No trigger gives 0; otherwise the trigger timestamp, or the X channel's value at the
            // trigger when an X channel is set.
            if (mTriggerType == TriggerType.None)
                triggerXValue = 0.0;
            else
            {
                if (mXChannelIndex < 0)
                    triggerXValue = mTriggerTimestamp;
                else
                    triggerXValue = mTriggerXChannelYValue;
            }
        }

        /// <summary>
        /// States in search order; MoveDataToExportBuffers sets the state back to None after each
        /// export.
        /// </summary>
        private enum eTriggerState { None, PreTriggerAvailable, TriggerArmed, Triggered, DataReady }
    }
}
