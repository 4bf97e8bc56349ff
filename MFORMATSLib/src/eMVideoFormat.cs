/*
 * Video formats. Plain formats run from 0 to 26. Each 3D format adds an eM3DFormat layout value to
 * a plain format number, and because every plain number is below 256, (value & 255) recovers the
 * plain format while the remaining bits give the layout. For example, 4617 = 4608 + 9 maps to
 * eMVF_HD1080_2398p.
 */
namespace MFORMATSLib
{
    public enum eMVideoFormat
    {
        eMVF_Custom,
        eMVF_NTSC,
        eMVF_NTSC_2398,
        eMVF_NTSC_16x9,
        eMVF_PAL,
        eMVF_PAL_16x9,
        eMVF_HD720_50p,
        eMVF_HD720_5994p,
        eMVF_HD720_60p,
        eMVF_HD1080_2398p,
        eMVF_HD1080_24p,
        eMVF_HD1080_25p,
        eMVF_HD1080_2997p,
        eMVF_HD1080_30p,
        eMVF_HD1080_50i,
        eMVF_HD1080_5994i,
        eMVF_HD1080_60i,
        eMVF_HD1080_50p,
        eMVF_HD1080_5994p,
        eMVF_HD1080_60p,
        eMVF_2K_2398p,
        eMVF_2K_24p,
        eMVF_2K_25p,
        eMVF_4K_UHD_50i,
        eMVF_4K_UHD_5994i,
        eMVF_4K_UHD_60i,
        eMVF_Disabled,
        /// <summary>
        /// Side-by-side adds 512, so 518 = 512 + eMVF_HD720_50p (6). Implicit members keep
        /// counting, giving eMVF_3D_SbS_1080_60p = 531 = 512 + 19.
        /// </summary>
        eMVF_3D_SbS_720_50p = 518,
        eMVF_3D_SbS_720_5994p,
        eMVF_3D_SbS_720_60p,
        eMVF_3D_SbS_1080_2398p,
        eMVF_3D_SbS_1080_24p,
        eMVF_3D_SbS_1080_25p,
        eMVF_3D_SbS_1080_2997p,
        eMVF_3D_SbS_1080_30p,
        eMVF_3D_SbS_1080_50i,
        eMVF_3D_SbS_1080_5994i,
        eMVF_3D_SbS_1080_60i,
        eMVF_3D_SbS_1080_50p,
        eMVF_3D_SbS_1080_5994p,
        eMVF_3D_SbS_1080_60p,
        eMVF_3D_TnB_720_50p = 1030,
        eMVF_3D_TnB_720_5994p,
        eMVF_3D_TnB_720_60p,
        eMVF_3D_TnB_1080_2398p,
        eMVF_3D_TnB_1080_24p,
        eMVF_3D_TnB_1080_25p,
        eMVF_3D_TnB_1080_2997p,
        eMVF_3D_TnB_1080_30p,
        /// <summary>
        /// Top-and-bottom jumps from 1037 to 1041, so it has no interlaced 1080 members (plain
        /// 14–16), and 1041 = 1024 + eMVF_HD1080_50p (17).
        /// </summary>
        eMVF_3D_TnB_1080_50p = 1041,
        eMVF_3D_TnB_1080_5994p,
        eMVF_3D_TnB_1080_60p,
        /// <summary>
        /// Full layouts list 1080 before 720; explicit values keep the sums aligned, with 1080
        /// starting at 4617 = 4608 + 9 and 720 restarting at 4614 = 4608 + 6.
        /// </summary>
        eMVF_3D_Full_SbS_1080_2398p = 4617,
        eMVF_3D_Full_SbS_1080_24p,
        eMVF_3D_Full_SbS_1080_25p,
        eMVF_3D_Full_SbS_1080_2997p,
        eMVF_3D_Full_SbS_1080_30p,
        eMVF_3D_Full_SbS_1080_50i,
        eMVF_3D_Full_SbS_1080_5994i,
        eMVF_3D_Full_SbS_1080_60i,
        eMVF_3D_Full_SbS_720_50p = 4614,
        eMVF_3D_Full_SbS_720_5994p,
        eMVF_3D_Full_SbS_720_60p,
        eMVF_3D_Full_TnB_1080_2398p = 5129,
        eMVF_3D_Full_TnB_1080_24p,
        eMVF_3D_Full_TnB_1080_25p,
        eMVF_3D_Full_TnB_1080_2997p,
        eMVF_3D_Full_TnB_1080_30p,
        eMVF_3D_Full_TnB_1080_50i,
        eMVF_3D_Full_TnB_1080_5994i,
        eMVF_3D_Full_TnB_1080_60i,
        eMVF_3D_Full_TnB_720_50p = 5126,
        eMVF_3D_Full_TnB_720_5994p,
        eMVF_3D_Full_TnB_720_60p
    }
}
