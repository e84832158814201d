/// <summary>
/// Constants of the camera maker's universal driver, with the values its header gives.
/// </summary>
public enum READOUT_BINNING_MODE
{
    RM_1X1,
    RM_2X2,
    RM_3X3,
    RM_NX1,
    RM_NX2,
    RM_NX3,
    RM_1X1_VOFFCHIP,
    RM_2X2_VOFFCHIP,
    RM_3X3_VOFFCHIP,
    RM_9X9,
    RM_NXN
}

public enum IMAGING_ABG
{
    ABG_NOT_PRESENT,
    ABG_PRESENT
}
