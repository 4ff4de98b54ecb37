 .Sol file Watershed HRU:3 Subbasin:1 HRU:3 Luse:URML Soil: CT021 Slope: 2-8 12/11/2026 12:00:00 AM ArcSWAT 2012
 Soil Name: CT021
 Soil Hydrologic Group: C
 Maximum rooting depth(m) :  1000.00
 Porosity fraction from which anions are excluded: 0.500
 Crack volume potential of soil: 0.500
 Texture 1                : SL-L
 Depth                [mm]:      300.00     1000.00
 Bulk Density Moist [g/cc]:        1.44        1.49
 Ave. AW Incl. Rock Frag  :        0.17        0.21
 Ksat. (est.)      [mm/hr]:       12.70        2.54
