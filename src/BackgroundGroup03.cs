/*
 * Builds this background scenery in a single constructor pass: two interleaved stacks of water
 * layers, then three repeated columns of paired flower sprites. Every object is created with `new`
 * from the shared StageData, and no reference to any of them is kept here. The random positions
 * are drawn from StageData.Ran before any flower is placed, so the same horizontal layout is
 * reused in each column.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    class BackgroundGroup03
    {
        public BackgroundGroup03(StageDataPackage StageData)
        {
            // Five opaque layers 1000 units apart, covering y from 0 to 4000, each with Height 20
            // and V1 of -0.2.
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 0), Height = 20, V1 = -0.2f };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 1000), Height = 20, V1 = -0.2f };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 2000), Height = 20, V1 = -0.2f };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 3000), Height = 20, V1 = -0.2f };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 4000), Height = 20, V1 = -0.2f };

            // A second stack offset by 500 (y from -500 to 3500), so its layers sit midway between
            // the first stack's. It uses transparency 150, the opposite V1 sign and a starting
            // Time of 100.
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, -500), Height = 25, TransparentValue = 150, V1 = 0.2f, Time = 100 };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 500), Height = 25, TransparentValue = 150, V1 = 0.2f, Time = 100 };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 1500), Height = 25, TransparentValue = 150, V1 = 0.2f, Time = 100 };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 2500), Height = 25, TransparentValue = 150, V1 = 0.2f, Time = 100 };
            new BackgroundTouhouWater(StageData, "world02") { OriginalPosition = new PointF(0, 3500), Height = 25, TransparentValue = 150, V1 = 0.2f, Time = 100 };
            {
                // Ran.Next(100, 350) yields 100 to 349. The 20 values per list are drawn once and
                // reused for every j below, so all three columns repeat the same x pattern.
                List<int> plist1, plist2;
                plist1 = new List<int>();
                plist2 = new List<int>();
                for (int i = 0; i < 20; i++)
                {
                    plist1.Add(StageData.Ran.Next(100, 350));
                    plist2.Add(StageData.Ran.Next(100, 350));
                }
                // Each pass places 20 rows stepping 50 down from y = 1000 * j. For j = 3 that is
                // 3000, 2950 … 2050; j = 2 gives 2000 … 1050, and j = 1 gives 1000 … 50, so
                // together the rows fill 50 to 3000 evenly.
                for (int j = 3; j >= 1; j--)
                {
                    for (int i = 0; i < 20; i++)
                    {
                        // Both flower kinds share the row's y but take their x from separate
                        // lists.
                        new BackgroundTree(StageData, "EquinoxFlower00", new PointF(plist1[i], 1000 * j - i * 50), false);
                        new BackgroundTree(StageData, "EquinoxFlower01", new PointF(plist2[i], 1000 * j - i * 50), false);
                    }
                }
            }
        }
    }
}
