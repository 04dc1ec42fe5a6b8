/// <summary>
/// Names fourteen single-letter members numbered 0 to 13, plus MACRO at 837.
/// </summary>
public enum DataType_PMC
{
    G = 0,
    F = 1,
    Y = 2,
    X = 3,
    A = 4,
    R = 5,
    T = 6,
    K = 7,
    C = 8,
    D = 9,
    M = 10,
    N = 11,
    E = 12,
    Z = 13,
    MACRO = 837,
}
