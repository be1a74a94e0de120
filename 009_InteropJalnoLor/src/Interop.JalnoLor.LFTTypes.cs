namespace Interop.JalnoLor
{
	
	
	/// <summary>
    /// UKKO LFT Device type
    /// </summary>
    public enum LFTDeviceType
	{
		
		/// <summary>
        /// DAC1
        /// </summary>
        LFT_UKKO_DEV_DAC1 = 0,
		
		/// <summary>
        /// DAC2
        /// </summary>
        LFT_UKKO_DEV_DAC2 = 1,
		
		/// <summary>
        /// DAC3
        /// </summary>
        LFT_UKKO_DEV_DAC3 = 2,
		
		/// <summary>
        /// LMK04806
        /// </summary>
        LFT_UKKO_DEV_LMK04806 = 3,
		
		/// <summary>
        /// FPGA (Generic)
        /// </summary>
        LFT_UKKO_DEV_FPGA = 4,
		
		/// <summary>
        /// FPGA SPI FALSH
        /// </summary>
        LFT_UKKO_DEV_FPGA_SPI_FLASH = 5,
		
		/// <summary>
        /// DDR (Generic)
        /// </summary>
        LFT_UKKO_DEV_DDR = 6,
		
		/// <summary>
        /// FX3 RAM
        /// </summary>
        LFT_UKKO_DEV_FX3_RAM = 7,
		
		/// <summary>
        /// FX3 SPI FLASH
        /// </summary>
        LFT_UKKO_DEV_FX3_SPI_FLASH = 8,
		
		/// <summary>
        /// FX3 SD CARD
        /// </summary>
        LFT_UKKO_DEV_FX3_SDCARD = 9,
		
		/// <summary>
        /// ATTENUATOR
        /// </summary>
        LFT_UKKO_DEV_ATTENUATOR = 10,
		
		/// <summary>
        /// MEM_CLC_PKT_ATTR
        /// </summary>
        LFT_UKKO_DEV_MEM_CLC_PKT_ATTR = 100,
		
		/// <summary>
        /// MEM_CLC_PKT_DATA
        /// </summary>
        LFT_UKKO_DEV_MEM_CLC_PKT_DATA = 101,
		
        /// <summary>
        /// MEM_IM
        /// </summary>
        LFT_UKKO_DEV_MEM_CLC_IM = 102,
		
		/// <summary>
        /// MEM_SI
        /// </summary>
        LFT_UKKO_DEV_MEM_SI = 110,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_CLC_RX_LINK_ATTR
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_CLC_RX_LINK_ATTR = 120,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_CLC_RX_LINK_DATA
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_CLC_RX_LINK_DATA = 121,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_CLC_TX_LINK
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_CLC_TX_LINK = 122,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_DLC_TX
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_DLC_TX = 130,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_DLC_RX
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_DLC_RX = 131,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_PPI
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_PPI = 140,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_TX_PPI
        /// </summary>
        LFT_UKKO_DEV_MEM_TX_PPI = 150,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_PXT_GEN_RX_LINK
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_PXT_GEN_RX_LINK = 160,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_RX_PXT_GEN_TX_LINK
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_PXT_GEN_TX_LINK = 170,
		
        /// <summary>
        /// LFT_UKKO_DEV_MEM_TX_DDR
        /// </summary>
        LFT_UKKO_DEV_MEM_TX_DDR = 180,
		
        /// <summary>
        /// LFT_UKKO_DEV_MEM_RX_DDR
        /// </summary>
        LFT_UKKO_DEV_MEM_RX_DDR = 181,
		
		/// <summary>
        /// LFT_UKKO_DEV_MEM_STRM_TX_DDR
        /// </summary>
        LFT_UKKO_DEV_MEM_STRM_TX_DDR = 200,
		
        /// <summary>
        /// LFT_UKKO_DEV_MEM_STRM_RX_DDR
        /// </summary>
        LFT_UKKO_DEV_MEM_STRM_RX_DDR = 201,
	}
	
	 /// <summary>
    /// UKKO LFT Host Connection type
    /// </summary>
    public enum LFTHostConnectionType
	{
		
		/// <summary>
        /// Serial
        /// </summary>
        LFT_UKKO_HOST_CONNECTION_SER = 0,
		
		/// <summary>
        /// Ethernet
        /// </summary>
        LFT_UKKO_HOST_CONNECTION_ETH = 1,
		
		/// <summary>
        /// PCI Express
        /// </summary>
        LFT_UKKO_HOST_CONNECTION_PCIE = 2,
		
		/// <summary>
        /// USB
        /// </summary>
        LFT_UKKO_HOST_CONNECTION_USB = 3,
	}
}
