using System;
using System.Collections.Generic;
using IXVEVO;

// Prints each argument that is not a version, then the parsed versions in ascending order.
List<FirmwareVersion> versions = new List<FirmwareVersion>();
foreach (string arg in args)
{
    FirmwareVersion v;
    if (FirmwareVersion.TryParse(arg, out v))
        versions.Add(v);
    else
        Console.WriteLine(arg + ": not a version");
}

versions.Sort();
foreach (FirmwareVersion v in versions)
    Console.WriteLine(v.ToString());
