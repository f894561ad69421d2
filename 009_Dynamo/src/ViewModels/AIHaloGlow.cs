using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;

namespace Dynamo.ViewModels
{
    /// <summary>
    /// The agent-authored node halo: a glow behind a node the AI added or changed.
    ///
    /// It brightens, optionally breathes twice, settles at 70 % and holds there
    /// before fading out, built as a <see cref="DoubleAnimationUsingKeyFrames"/>.
    /// </summary>
    internal sealed class AIHaloGlow
    {
        internal const int BreathCount = 2;
        internal const double BreathLow = 0.65;
        /// <summary>
        /// BreathLow and HoldLevel are fractions of strength: at strength 0.8 the trough is 0.52
        /// and the hold 0.56.
        /// </summary>
        internal const double HoldLevel = 0.7;

        /// <summary>
        /// Monotonic ordering for node marks. Every new mark gets a higher value
        /// than the ones created before it.
        /// </summary>
        private static long lastTouchOrder;

        private readonly object sync = new object();

        // Mutable so a later turn can re-touch a glow. Readers take a snapshot
        // under the lock.
        private double strength;
        private bool breathes;
        private TimeSpan delay;

        /// <summary>
        /// The opacity each animation begins from, recorded once per version so
        /// every caller building the same version gets the same value.
        /// </summary>
        private double startOpacity;
        /// <summary>
        /// Version only counts up from 0, so -1 never matches and the first call always records.
        /// </summary>
        private int startOpacityVersion = -1;

        private bool isStarted;
        private bool isHeld;
        private bool isRestartPending;
        private int version;

        // Elapsed time is the total credited before the current play spell plus
        // the time since the clock last started running, so held time is not counted.
        private TimeSpan countedBefore;
        /// <summary>
        /// Null while held or not started; ElapsedUnlocked then returns countedBefore alone.
        /// </summary>
        private TimeSpan? runningSince;

        // Overridable so tests can supply their own clock.
        internal static Func<TimeSpan> Now { get; set; } = DefaultClock;

        internal static TimeSpan DefaultClock()
        {
            return stopwatch.Elapsed;
        }

        private AIHaloGlow(double strength, bool breathes)
        {
            this.strength = strength;
            this.breathes = breathes;
            // Interlocked so halos created on different threads still get distinct, increasing
            // values; the first is 1.
            TouchOrder = Interlocked.Increment(ref lastTouchOrder);
        }

        /// <summary>
        /// Creates a halo touched by the turn happening right now.
        /// </summary>
        internal static AIHaloGlow Create(double strength, bool breathes)
        {
            return new AIHaloGlow(strength, breathes);
        }

        /// <summary>
        /// Order in which this node was last marked — later means newer.
        /// </summary>
        internal long TouchOrder { get; }

        /// <summary>
        /// Intensity as a fraction of full brightness.
        /// </summary>
        internal double Strength
        {
            get { lock (sync) { return strength; } }
        }

        internal bool Breathes
        {
            get { lock (sync) { return breathes; } }
        }

        /// <summary>
        /// How long the glow waits before it brightens.
        /// </summary>
        internal TimeSpan Delay
        {
            get { lock (sync) { return delay; } }
        }

        /// <summary>
        /// Advances every time a previously built animation goes stale.
        /// An unchanged version means that animation still describes this halo.
        /// </summary>
        internal int Version
        {
            get { lock (sync) { return version; } }
        }

        /// <summary>
        /// True while the halo has not been started yet.
        /// </summary>
        internal bool IsWaiting
        {
            get { lock (sync) { return !isStarted; } }
        }

        /// <summary>
        /// True while it is already cued to begin again from zero, so repeated
        /// retouches do not stack several restarts.
        /// </summary>
        internal bool IsRestartPending
        {
            get { lock (sync) { return isRestartPending; } }
        }

        /// <summary>
        /// True once the play spell has begun.
        /// </summary>
        internal bool IsStarted
        {
            get { lock (sync) { return isStarted; } }
        }

        /// <summary>
        /// True while the clock is held, so time does not pass for the glow.
        /// </summary>
        internal bool IsHeld
        {
            get { lock (sync) { return isHeld; } }
        }

        /// <summary>Total time from the node's stagger offset to where it fades out.</summary>
        internal TimeSpan Duration
        {
            // With a 0.3 s delay this is 15.2 s.
            get { lock (sync) { return delay + FadeOutEnd; } }
        }

        /// <summary>
        /// Time the glow has been displayed, not counting time it spent held.
        /// </summary>
        internal TimeSpan Elapsed
        {
            get { lock (sync) { return ElapsedUnlocked(); } }
        }

        /// <summary>True once the play spell has run its full course.</summary>
        internal bool IsFinished
        {
            get
            {
                lock (sync)
                {
                    // A pending restart keeps the halo unfinished after its time runs out, so it
                    // is restarted rather than treated as done; IsGlowing does not check this.
                    return isStarted && !isRestartPending && ElapsedUnlocked() >= delay + FadeOutEnd;
                }
            }
        }

        /// <summary>True while the spell is still in progress — started and not over yet.</summary>
        internal bool IsGlowing
        {
            get
            {
                lock (sync)
                {
                    return isStarted && ElapsedUnlocked() < delay + FadeOutEnd;
                }
            }
        }

        private TimeSpan ElapsedUnlocked()
        {
            var elapsed = countedBefore;
            if (runningSince.HasValue)
            {
                var now = Now();
                var added = now - runningSince.Value;

                // Ignore a clock that has stepped back.
                if (added > TimeSpan.Zero)
                {
                    elapsed += added;
                }
            }

            return elapsed < TimeSpan.Zero ? TimeSpan.Zero : elapsed;
        }

        /// <summary>
        /// The opacity an animation begins from. The first caller for a version
        /// fixes the value and every later caller for that version gets the same answer.
        /// </summary>
        internal double StartOpacityFor(int forVersion, double currentOpacity)
        {
            lock (sync)
            {
                // Later calls for the same version return the recorded value, whatever
                // currentOpacity they pass.
                if (startOpacityVersion != forVersion)
                {
                    startOpacityVersion = forVersion;
                    startOpacity = currentOpacity;
                }

                return startOpacity;
            }
        }

        /// <summary>
        /// Starts the play spell after a place-in-turn offset. Returns false when
        /// already started.
        /// </summary>
        internal bool Begin(TimeSpan staggerDelay)
        {
            lock (sync)
            {
                if (isStarted)
                {
                    return false;
                }

                isStarted = true;
                delay = staggerDelay < TimeSpan.Zero ? TimeSpan.Zero : staggerDelay;
                countedBefore = TimeSpan.Zero;
                // Begun while held: the halo counts as started but its clock stays stopped until
                // Release.
                runningSince = isHeld ? null : (TimeSpan?)Now();
                // Bumping version marks earlier animations stale and lets StartOpacityFor record a
                // fresh start opacity.
                version++;

                return true;
            }
        }

        /// <summary>
        /// Stops the clock of the spell.
        /// </summary>
        internal bool Hold()
        {
            lock (sync)
            {
                if (isHeld)
                {
                    return false;
                }

                isHeld = true;
                if (runningSince.HasValue)
                {
                    // Elapsed is folded into countedBefore before runningSince is cleared, or the
                    // running time would be lost.
                    countedBefore = ElapsedUnlocked();
                    runningSince = null;
                }

                return true;
            }
        }

        /// <summary>
        /// Lets the spell run on from where it was held.
        /// </summary>
        internal bool Release()
        {
            lock (sync)
            {
                if (!isHeld)
                {
                    return false;
                }

                isHeld = false;
                // Released before Begin: the clock stays stopped and Begin starts it.
                if (isStarted && !runningSince.HasValue)
                {
                    runningSince = Now();
                }

                return true;
            }
        }

        /// <summary>
        /// Applies a later turn's strength and cadence to this glow, and cues a
        /// restart when it has already started.
        /// </summary>
        internal void Retouch(double newStrength, bool newBreathes)
        {
            lock (sync)
            {
                // Changes neither version nor TouchOrder; an unstarted halo only has its values
                // replaced.
                strength = newStrength;
                breathes = newBreathes;

                if (isStarted)
                {
                    isRestartPending = true;
                }
            }
        }

        /// <summary>
        /// Begins the play spell again from zero when a restart is pending.
        /// </summary>
        internal bool Restart()
        {
            lock (sync)
            {
                if (!isRestartPending)
                {
                    return false;
                }

                isRestartPending = false;
                // A restart drops the stagger delay, so the glow brightens at once; a held clock
                // stays stopped.
                delay = TimeSpan.Zero;
                countedBefore = TimeSpan.Zero;
                runningSince = isHeld ? null : (TimeSpan?)Now();
                version++;
                return true;
            }
        }

        /// <summary>
        /// Returns to the waiting state when a restart is pending.
        /// </summary>
        internal bool WaitAgain()
        {
            lock (sync)
            {
                if (!isRestartPending)
                {
                    return false;
                }

                isRestartPending = false;
                // Back to not started; the next Begin sets a fresh stagger delay.
                isStarted = false;
                delay = TimeSpan.Zero;
                countedBefore = TimeSpan.Zero;
                runningSince = null;
                version++;
                return true;
            }
        }

        /// <summary>
        /// Builds the animation. Key times are relative to the animation's own
        /// start, so the stagger offset becomes a leading hold at the start opacity.
        /// </summary>
        internal DoubleAnimationUsingKeyFrames CreateAnimation(double startOpacity = 0)
        {
            // Snapshot under the lock and build outside it, so a concurrent Retouch cannot give
            // one animation a mix of old and new settings.
            TimeSpan delay;
            double strength;
            bool breathes;
            lock (sync)
            {
                delay = this.delay;
                strength = this.strength;
                breathes = this.breathes;
            }

            var animation = new DoubleAnimationUsingKeyFrames
            {
                Duration = new Duration(delay + FadeOutEnd),
                FillBehavior = FillBehavior.HoldEnd
            };

            var frames = animation.KeyFrames;

            frames.Add(new DiscreteDoubleKeyFrame(startOpacity, KeyTime.FromTimeSpan(TimeSpan.Zero)));
            if (delay > TimeSpan.Zero)
            {
                frames.Add(new DiscreteDoubleKeyFrame(startOpacity, KeyTime.FromTimeSpan(delay)));
            }

            // With no delay and breathing on, the key times are: peak 0.6 s, troughs 1.6 s and 3.6
            // s, peaks 2.6 s and 4.6 s, settle 5.4 s, hold until 13.4 s, zero at 14.9 s. A delay
            // shifts them all.
            frames.Add(Spline(strength, 1, delay + FadeInEnd, EaseOut));

            if (breathes)
            {
                // Each breath is 1 s down to BreathLow and 1 s back up, so two breaths end at 0.6
                // + 4 = 4.6 s, matching BreathsEnd.
                var breath = TimeSpan.FromTicks(BreathLength.Ticks / 2);
                var at = delay + FadeInEnd;
                for (int i = 0; i < BreathCount; i++)
                {
                    at += breath;
                    frames.Add(Spline(strength, BreathLow, at, EaseInOut));
                    at += breath;
                    frames.Add(Spline(strength, 1, at, EaseInOut));
                }

                frames.Add(Spline(strength, HoldLevel, delay + SettleEnd, EaseInOut));
                // A linear frame at the same value keeps the level flat until HoldEnd.
                frames.Add(new LinearDoubleKeyFrame(HoldLevel * strength, KeyTime.FromTimeSpan(delay + HoldEnd)));
            }
            else
            {
                // Without breathing the glow holds at full strength, not HoldLevel, from 0.6 s to
                // 13.4 s.
                frames.Add(new LinearDoubleKeyFrame(strength, KeyTime.FromTimeSpan(delay + HoldEnd)));
            }

            frames.Add(Spline(strength, 0, delay + FadeOutEnd, EaseInOut));

            // Frozen so the animation is read-only and usable from any thread.
            animation.Freeze();

            return animation;
        }

        private static SplineDoubleKeyFrame Spline(double strength, double level, TimeSpan time, KeySpline easing)
        {
            return new SplineDoubleKeyFrame(level * strength, KeyTime.FromTimeSpan(time), easing);
        }

        private static KeySpline Frozen(KeySpline spline)
        {
            // Frozen once so the shared easing can be used from any thread.
            spline.Freeze();
            return spline;
        }

        private static readonly Stopwatch stopwatch = Stopwatch.StartNew();

        internal static readonly TimeSpan FadeInEnd = TimeSpan.FromSeconds(0.6);
        internal static readonly TimeSpan BreathLength = TimeSpan.FromSeconds(2);
        internal static readonly TimeSpan BreathsEnd = FadeInEnd + TimeSpan.FromTicks(BreathLength.Ticks * BreathCount);
        /// <summary>
        /// 0.8 s after the breaths end at 4.6 s.
        /// </summary>
        internal static readonly TimeSpan SettleEnd = TimeSpan.FromSeconds(5.4);
        internal static readonly TimeSpan HoldEnd = TimeSpan.FromSeconds(13.4);
        internal static readonly TimeSpan FadeOutEnd = TimeSpan.FromSeconds(14.9);
        internal static readonly TimeSpan StaggerStep = TimeSpan.FromMilliseconds(100);
        internal static readonly TimeSpan MaxStagger = TimeSpan.FromSeconds(1);

        private static readonly KeySpline EaseOut = Frozen(new KeySpline(0, 0, 0.2, 1));
        private static readonly KeySpline EaseInOut = Frozen(new KeySpline(0.4, 0.0, 0.6, 1));

        /// <summary>The stagger delay for the node at the given 1-based place in the turn.</summary>
        internal static TimeSpan StaggerDelay(int place)
        {
            // Place 3 gives 300 ms, place 10 or above is capped at 1 s, and place 0 or below gives
            // no delay.
            return place <= 0
                ? TimeSpan.Zero
                : TimeSpan.FromTicks(Math.Min(StaggerStep.Ticks * place, MaxStagger.Ticks));
        }
    }
}
