/*
 * Defines two units for measuring a trial: elapsed days or runtime minutes.
 */
using System.Management;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Runtime.CompilerServices;


namespace TrialLicensing
{
    enum TrialTimeUnit
    {
        Trial_Days,		
		Runtime_Minutes
	}
}
