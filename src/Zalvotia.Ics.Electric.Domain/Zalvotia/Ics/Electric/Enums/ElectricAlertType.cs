/*
 * Alert kinds are numbered from 1, so the default value 0 matches none.
 */
namespace Zalvotia.Ics.Electric.Enums;

public enum ElectricAlertType
{
    Leakage = 1,
    Overcurrent,
    Overvoltage
}
