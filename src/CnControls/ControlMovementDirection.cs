/*
 * Bit flags for the allowed axes; Both equals 0x03, so test a single axis by masking.
 */
using System;

namespace CnControls
{
    [Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 0x01,
        Vertical = 0x02,
        Both = Horizontal | Vertical,
    }
}
