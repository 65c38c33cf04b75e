/// <summary>
/// Names falloff kinds whose explicit values do not follow declaration order; Linear0 is the zero
/// default and Constant is 100.
/// </summary>
public enum FallofType
{
	Linear0 = 0,
	Constant = 100,
	Linear10 = 10,
	Linear50 = 50,
	Linear75 = 75,
	Linear90 = 90,
	Linear20 = 20,
	Linear30 = 30
}
