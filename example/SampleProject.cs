/*
 * Builds the project that Program uses for a new report, and that it passes to FlexReport.Read
 * when it opens a report file. The project is placed in the given folder. One designer gets two
 * harnesses, a cable unit and one electrical configuration. It is then filled with connectors,
 * wires, a bundle with its tape, accessories attached to other occurrences, a relay and cables.
 * Each occurrence goes through Add, which sets the owning harness id and four properties before
 * handing it to the designer. A workdesk gets one harness and one connector. Both go into the
 * project's designers and into one variant. All ids are fixed strings, so every call yields the
 * same ids.
 */
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace Example
{
    /// <summary>
    /// A little project built in code, with stable ids: a plain designer (go to source is allowed
    /// there) and a workdesk (the licence gates it), harnesses, a cable unit, an electrical
    /// configuration, and occurrences with text, number, colour and yes/no properties, parts with
    /// accessories (one of them in another harness than its master).
    /// </summary>
    public static class SampleProject
    {
        public static FlexProject Create(string folder)
        {
            var project = new FlexProject(folder);
            var designer = new FlexDesigner("dsg-1", "Designer 1");
            designer.Harnesses.Add(new FlexHarness("hn-1", "Harness 1", false));
            designer.Harnesses.Add(new FlexHarness("hn-2", "Harness 2", false));
            // Only cu-1 passes true as the last argument; hn-1 and hn-2 pass false.
            designer.Harnesses.Add(new FlexHarness("cu-1", "Cable unit 1", true));
            // Wire W2 below lists ec-1 in its ElConfigIDs; no other occurrence names it.
            designer.ElConfigurations.Add(new ElConfiguration("ec-1", "Left hand drive", "Steering on the left", "LHD"));

            // x1 is kept because the seal and cover below are attached to it; as a connector, its
            // 12 is stored as Pins.
            BaseOccurrence x1 = Add(designer, "hn-1", new BaseOccurrence("occ-x1", "X1", OccurrenceType.Connector, "CON-12", "A"), 12, new FlexColor(0, 0, 0), true, "12-pin housing");
            Add(designer, "hn-1", new BaseOccurrence("occ-x2", "X2", OccurrenceType.Connector, "CON-12", "A"), 12, new FlexColor(128, 128, 128), false, "12-pin housing");
            // x10 is kept as the master of the boot in hn-1 and of the clip in hn-2.
            BaseOccurrence x10 = Add(designer, "hn-1", new BaseOccurrence("occ-x10", "X10", OccurrenceType.Connector, "CON-4", "B"), 4, new FlexColor(255, 0, 0), true, "4-pin housing");
            Add(designer, "hn-1", new BaseOccurrence("occ-w1", "W1", OccurrenceType.Wire, "FLRY-0.5", "1"), 1250, new FlexColor(255, 0, 0), false, "Supply");
            // Add's result is typed as the occurrence's own type, so ElConfigIDs can be reached in
            // the same statement.
            Add(designer, "hn-1", new BaseOccurrence("occ-w2", "W2", OccurrenceType.Wire, "FLRY-0.5", "1"), 800, new FlexColor(0, 0, 255), false, "Signal")
                .ElConfigIDs.Add("ec-1");
            Add(designer, "hn-1", new BaseOccurrence("occ-w10", "W10", OccurrenceType.Wire, "FLRY-0.5", "1"), 95, new FlexColor(0, 128, 0), true, "Ground");
            // The bundle's 400 is stored as Length; the bundle is kept to go into the tape's
            // Bundles.
            BaseOccurrence bundle = Add(designer, "hn-1", new BaseOccurrence("occ-b1", "B1", OccurrenceType.Bundle), 400, new FlexColor(0, 0, 0), false, "Main bundle");
            // Add is generic, so tape keeps the type OccSurfaceProtectionBase and its Bundles can
            // be used without a cast; its 350 goes to Length through the is test in Add.
            var tape = Add(designer, "hn-1", new OccSurfaceProtectionBase("occ-sp1", "Tape 1", "TAPE-19", "1"), 350, new FlexColor(0, 0, 0), false, "Fabric tape");
            tape.Set("CoatingMaterial", "Fabric");
            tape.Bundles.Add(bundle);
            // The seal is kept because the plug below hangs on it, giving a chain plug, seal, X1
            // two levels deep.
            BaseOccurrence seal = Add(designer, "hn-1", new OccAttachedPart("occ-a1", "Seal X1", x1, "SEAL-12", "1"), 1, new FlexColor(0, 128, 0), true, "Mat seal");
            Add(designer, "hn-1", new OccAttachedPart("occ-a2", "Cover X1", x1, "COVER-12", "1"), 1, new FlexColor(0, 0, 0), false, "Cover");
            Add(designer, "hn-1", new OccAttachedPartEC("occ-a3", "Seal plug", seal, "PLUG-1", "1"), 2, new FlexColor(255, 255, 0), true, "Cavity plug");
            Add(designer, "hn-1", new BaseEncapsulatedOcc("occ-a4", "Boot X10", x10, "BOOT-4", "1"), 1, new FlexColor(0, 0, 0), false, "Rubber boot");
            // A special component is none of the kinds Add tests for, so its 1 is stored as Count.
            Add(designer, "hn-1", new BaseOccurrence("occ-s1", "Relay K1", OccurrenceType.SpecialComponent, "RELAY-1", "2"), 1, new FlexColor(0, 0, 0), false, "Starter relay");
            Add(designer, "hn-2", new BaseOccurrence("occ-c1", "C1", OccurrenceType.Cable, "CAB-3x0.75", "1"), 2000, new FlexColor(128, 128, 128), false, "Sensor cable");
            Add(designer, "hn-2", new BaseOccurrence("occ-x3", "X3", OccurrenceType.Connector, "CON-4", "B"), 4, new FlexColor(255, 0, 0), true, "4-pin housing");
            // An accessory in another harness than its master: a report of Harness 2 alone shows it under "Others".
            Add(designer, "hn-2", new OccAttachedPart("occ-a5", "Clip X10", x10, "CLIP-4", "1"), 1, new FlexColor(0, 0, 0), false, "Cable clip");
            // This is the only occurrence in the cable unit; its 500 is stored as Length.
            Add(designer, "cu-1", new BaseOccurrence("occ-c2", "C2", OccurrenceType.Cable, "CAB-2x1", "1"), 500, new FlexColor(0, 0, 0), true, "Battery cable");

            // The workdesk goes through the same Add, which takes a FlexDesigner, and gets one
            // harness with one connector.
            var workdesk = new FlexWorkdesk("dsk-1", "Workdesk 1");
            workdesk.Harnesses.Add(new FlexHarness("hn-3", "Harness 3", false));
            Add(workdesk, "hn-3", new BaseOccurrence("occ-x4", "X4", OccurrenceType.Connector, "CON-12", "A"), 12, new FlexColor(0, 0, 0), true, "12-pin housing");

            // The same designer objects go into the project's list and into the variant; Program
            // passes project.Variants[0] to the wizard.
            project.Designers.Add(designer);
            project.Designers.Add(workdesk);
            var variant = new FlexVariant("Base variant");
            variant.Designers.Add(designer);
            variant.Designers.Add(workdesk);
            project.Variants.Add(variant);
            return project;
        }

        /// <summary>
        /// Picks the property name for number by kind: a connector gets Pins; a wire, cable, bundle
        /// or surface protection gets Length; anything else gets Count. For example, X1 gets Pins
        /// 12, W1 gets Length 1250, Tape 1 gets Length 350 and Seal X1 gets Count 1. Colour, Sealed
        /// and Description are set alike on every occurrence, and the owner id is not checked here
        /// against the designer's harnesses.
        /// </summary>
        private static T Add<T>(FlexDesigner designer, string owner, T occurrence, double number, FlexColor colour, bool yes, string text) where T : BaseOccurrence
        {
            occurrence.OwnerID = owner;
            occurrence.Set(occurrence.OccType == OccurrenceType.Connector ? "Pins" : occurrence.OccType == OccurrenceType.Wire || occurrence.OccType == OccurrenceType.Cable
                || occurrence.OccType == OccurrenceType.Bundle || occurrence is OccSurfaceProtectionBase ? "Length" : "Count", number);
            occurrence.Set("Colour", colour).Set("Sealed", yes).Set("Description", text);
            // The result of designer.Add is returned typed as T, so callers keep the subtype they
            // passed in.
            return designer.Add(occurrence);
        }
    }
}
