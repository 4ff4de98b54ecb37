 .Sol file Watershed HRU:1 Subbasin:1 HRU:1 Luse:AGRL Soil: CT017 Slope: 0-2 12/11/2026 12:00:00 AM ArcSWAT 2012
 Soil Name: CT017
 Soil Hydrologic Group: B
 Maximum rooting depth(m) :  1000.00
 Porosity fraction from which anions are excluded: 0.500
 Crack volume potential of soil: 0.500
 Texture 1                : SL-L
 Depth                [mm]:      300.00     1000.00
 Bulk Density Moist [g/cc]:        1.44        1.49
 Ave. AW Incl. Rock Frag  :        0.17        0.21
 Ksat. (est.)      [mm/hr]:       25.40        5.08
