/*
 * Converts between a list of level and diameter pairs and a 2D polyline whose points hold diameter
 * as X and level as Y. Both conversions walk their input from last to first, so a round trip keeps
 * the list order and drops null entries.
 */
namespace fmHyperDent.Settings.Panels
{
    public sealed class LevelDefinition
    {
        public double Level { get; set; }

        public double Diameter { get; set; }

        public LevelDefinition(double level, double diameter)
        {
            Level = level;
            Diameter = diameter;
        }

        /// <summary>
        /// With points P0 and P1, the list comes back as (P1.Y, P1.X) then (P0.Y, P0.X); Z is
        /// ignored. A null or empty polyline yields an empty list.
        /// </summary>
        public static System.Collections.Generic.List<LevelDefinition> PolylineToLevelDefinitions(Sylenix.Geo.Polyline2d headPoly)
        {
            System.Collections.Generic.List<LevelDefinition> level_definitions = new System.Collections.Generic.List<LevelDefinition>();
            if (headPoly != null && headPoly.Count > 0)
            {
                for (int i = headPoly.Count - 1; i >= 0; i--)
                {
                    Sylenix.Geo.Point3d p3D = headPoly.Point((uint)i);
                    if (p3D == null) continue;
                    level_definitions.Add(new LevelDefinition(p3D.Y, p3D.X));
                }
            }

            return level_definitions;
        }
        /// <summary>
        /// The reversed walk mirrors the read above, and every point gets Z = 0. A null or empty
        /// list yields an empty polyline.
        /// </summary>
        public static Sylenix.Geo.Polyline2d LevelDefinitionsToPolyline(System.Collections.Generic.List<LevelDefinition> levelDefinitions)
        {
            Sylenix.Geo.Polyline2d polyline = new Sylenix.Geo.Polyline2d();

            if (levelDefinitions != null && levelDefinitions.Count > 0)
            {
                for (int i = levelDefinitions.Count - 1; i >= 0; i--)
                {
                    LevelDefinition level_definition = levelDefinitions[i];
                    if (level_definition == null) continue;

                    polyline.AddPoint(new Sylenix.Geo.Point3d(level_definition.Diameter, level_definition.Level, 0));
                }
            }

            return polyline;
        }

        /// <summary>
        /// Equality and hashing stay reference-based, so two definitions with the same values are
        /// still distinct keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
