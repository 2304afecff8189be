/*
 * Represents one data-capable parallel-port pin on either of two ports and reads its live state
 * from the port objects held by a shared Plan. UseState maps the pin to port one or port two and
 * reports InUse only while that port exists and is opened. Potential calls UseState and then reads
 * the matching pin property from the same port, returning Lo when the port is absent or closed.
 * Neither value is cached, so each read reflects the port as it is at that moment.
 */
namespace SecuritySystem
{
    public class Pin
    {
        /// <summary>
        /// Each port contributes thirteen members, pins 2 through 13 plus pin 15, in the same
        /// order. UseState and Potential split on the LPT1_/LPT2_ prefix.
        /// </summary>
        public enum PCPins { LPT1_Pin02, LPT1_Pin03, LPT1_Pin04, LPT1_Pin05, LPT1_Pin06, LPT1_Pin07, LPT1_Pin08, LPT1_Pin09, LPT1_Pin10, LPT1_Pin11, LPT1_Pin12, LPT1_Pin13, LPT1_Pin15, LPT2_Pin02, LPT2_Pin03, LPT2_Pin04, LPT2_Pin05, LPT2_Pin06, LPT2_Pin07, LPT2_Pin08, LPT2_Pin09, LPT2_Pin10, LPT2_Pin11, LPT2_Pin12, LPT2_Pin13, LPT2_Pin15 }
        public enum UseStates { InUse, NotInUse }

        /// <summary>
        /// Fixed at construction, so a Pin always refers to the same physical pin. Only its
        /// usability changes as ports open or close.
        /// </summary>
        public readonly PCPins PCPin;
        /// <summary>
        /// Shared reference, not a copy: later changes to the Plan's ports show up here. Both
        /// getters dereference it, so the Plan must be non-null.
        /// </summary>
        private Plan plan;

        /// <summary>
        /// Depends only on the pin's port, not on the pin itself. All thirteen pins of one port
        /// report the same state.
        /// </summary>
        public UseStates UseState
        {
            get
            {
                switch (PCPin)
                {
                    case PCPins.LPT1_Pin02:
                    case PCPins.LPT1_Pin03:
                    case PCPins.LPT1_Pin04:
                    case PCPins.LPT1_Pin05:
                    case PCPins.LPT1_Pin06:
                    case PCPins.LPT1_Pin07:
                    case PCPins.LPT1_Pin08:
                    case PCPins.LPT1_Pin09:
                    case PCPins.LPT1_Pin10:
                    case PCPins.LPT1_Pin11:
                    case PCPins.LPT1_Pin12:
                    case PCPins.LPT1_Pin13:
                    case PCPins.LPT1_Pin15:
                        // A missing port is treated the same as a closed one. This lets Potential
                        // rely on InUse to mean the port reference is non-null.
                        if (plan.LPTPortOne != null)
                        {
                            if (plan.LPTPortOne.IsOpened)
                                return UseStates.InUse;
                            else
                                return UseStates.NotInUse;
                        }
                        else
                            return UseStates.NotInUse;
                    case PCPins.LPT2_Pin02:
                    case PCPins.LPT2_Pin03:
                    case PCPins.LPT2_Pin04:
                    case PCPins.LPT2_Pin05:
                    case PCPins.LPT2_Pin06:
                    case PCPins.LPT2_Pin07:
                    case PCPins.LPT2_Pin08:
                    case PCPins.LPT2_Pin09:
                    case PCPins.LPT2_Pin10:
                    case PCPins.LPT2_Pin11:
                    case PCPins.LPT2_Pin12:
                    case PCPins.LPT2_Pin13:
                    case PCPins.LPT2_Pin15:
                        if (plan.LPTPortTwo != null)
                        {
                            if (plan.LPTPortTwo.IsOpened)
                                return UseStates.InUse;
                            else
                                return UseStates.NotInUse;
                        }
                        else
                            return UseStates.NotInUse;
                    // Reached only by values outside the declared members, such as an integer cast
                    // to PCPins.
                    default: return UseStates.NotInUse;
                }
            }
        }

        /// <summary>
        /// For example, LPT2_Pin05 with LPTPortTwo null gives NotInUse, the case breaks, and the
        /// result is Lo rather than an exception.
        /// </summary>
        public ParallelPort.Potentials Potential
        {
            get
            {
                switch (PCPin)
                {
                    // The InUse check comes before the dereference. It guarantees plan.LPTPortOne
                    // is non-null and opened before its pin property is read.
                    case PCPins.LPT1_Pin02: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin02; break;
                    case PCPins.LPT1_Pin03: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin03; break;
                    case PCPins.LPT1_Pin04: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin04; break;
                    case PCPins.LPT1_Pin05: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin05; break;
                    case PCPins.LPT1_Pin06: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin06; break;
                    case PCPins.LPT1_Pin07: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin07; break;
                    case PCPins.LPT1_Pin08: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin08; break;
                    case PCPins.LPT1_Pin09: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin09; break;
                    case PCPins.LPT1_Pin10: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin10; break;
                    case PCPins.LPT1_Pin11: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin11; break;
                    case PCPins.LPT1_Pin12: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin12; break;
                    case PCPins.LPT1_Pin13: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin13; break;
                    case PCPins.LPT1_Pin15: if (UseState == UseStates.InUse) return plan.LPTPortOne.Pin15; break;
                    case PCPins.LPT2_Pin02: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin02; break;
                    case PCPins.LPT2_Pin03: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin03; break;
                    case PCPins.LPT2_Pin04: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin04; break;
                    case PCPins.LPT2_Pin05: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin05; break;
                    case PCPins.LPT2_Pin06: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin06; break;
                    case PCPins.LPT2_Pin07: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin07; break;
                    case PCPins.LPT2_Pin08: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin08; break;
                    case PCPins.LPT2_Pin09: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin09; break;
                    case PCPins.LPT2_Pin10: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin10; break;
                    case PCPins.LPT2_Pin11: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin11; break;
                    case PCPins.LPT2_Pin12: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin12; break;
                    case PCPins.LPT2_Pin13: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin13; break;
                    case PCPins.LPT2_Pin15: if (UseState == UseStates.InUse) return plan.LPTPortTwo.Pin15; break;
                }
                // Shared fallback for a closed or missing port and for out-of-range enum values.
                // Callers cannot tell a genuine Lo reading from an unusable pin without checking
                // UseState themselves.
                return ParallelPort.Potentials.Lo;
            }
        }

        /// <summary>
        /// Nothing is validated here. A null plan is only noticed on the first UseState or
        /// Potential read.
        /// </summary>
        public Pin(PCPins PCPin, Plan plan)
        {
            this.PCPin = PCPin;
            this.plan = plan;
        }
    }
}
