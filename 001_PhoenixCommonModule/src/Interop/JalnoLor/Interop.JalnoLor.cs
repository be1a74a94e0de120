/*
 * Lists the sample-frequency choices of an imported COM driver, each with a fixed integer code.
 */
using System.Runtime.InteropServices;

namespace Interop.JalnoLor
{
  public enum EDIGRFSampleFrequency
  {
    KT_DIGRF_WFM_FREQ_GSM_RX = 0,
    KT_DIGRF_WFM_FREQ_SCDMA_TX = 1,
    KT_DIGRF_WFM_FREQ_LTE_1 = 2,
    KT_DIGRF_WFM_FREQ_SCDMA_RX = 3,
    KT_DIGRF_WFM_FREQ_LTE_WCDMA_TX = 4,
    KT_DIGRF_WFM_FREQ_LTE_WCDMA_RX = 5,
    KT_DIGRF_WFM_FREQ_LTE_10 = 6,
    KT_DIGRF_WFM_FREQ_LTE_15 = 7,
    KT_DIGRF_WFM_FREQ_LTE_20 = 8,
  }
}
