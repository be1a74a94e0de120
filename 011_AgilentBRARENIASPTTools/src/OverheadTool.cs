using System;
using System.Windows.Forms;

namespace Agilent.BRARENIA.SPT.Tools
{
	#region class OverheadTool	

	public class OverheadTool : System.ICloneable
	{

		#region enums

		private enum EBitMaskLower
		{
			LinkWidth	= 0x00000007,
			SymbolError	= 0x00000001,
			StartLane	= 0x0000000F,
			LinkSpeedValid = 0x00000001,
			LinkSpeed	= 0x00000001,
			ChannelBonded = 0x00000001,
			DisparityError = 0x00000001,
			ElectricalIdle = 0x0000FFFF,
			Direction	= 0x00000001,
			Scrambled	= 0x00000001,
			Gap			= 0x00000001
		}

		private enum EBitMaskUpper
		{
			LFSR		= 0x0000FFFF,
			Disparity	= 0x0000FFFF
		}

		private enum EBitOffsetLower
		{
			LinkWidth	= 0,
			SymbolError = 3,
			StartLane	= 4,
			LinkSpeedValid = 8,
			LinkSpeed	= 9,
			ChannelBonded = 10,
			DisparityError = 11,
			ElectricalIdle = 12,
			Direction	= 28,
			Scrambled	= 29,
			Gap			= 30
		}

		private enum EBitOffsetUpper
		{
			LFSR		= 0,
			Disparity	= 16
		}

		public enum ELinkSpeed
		{
			SPGen1		= 0,
			SPGen2		= 1
		}
		#endregion

		#region constructor and dec(de)structor

		private uint upperStatus;
		private uint lowerStatus;

		/// <summary>
		/// constructors
		/// </summary>
		public OverheadTool(string str)
		{
			this.SetOverhead(str);
		}

		public OverheadTool()
		{
			this.SetOverhead(0,0);
		}

		public OverheadTool(uint upper, uint lower)
		{
			upperStatus		= upper;
			lowerStatus		= lower;
		}

		public void Copy(OverheadTool rhs)
		{
			lowerStatus			= rhs.lowerStatus;
			upperStatus			= rhs.upperStatus;
		}

		public void ShallowAssignment(OverheadTool lhs, OverheadTool rhs)
		{
			if( lhs != rhs )
			{
				lhs.Copy( rhs );
			}
		}

		#endregion

		#region utility methods

		/// <summary>
		/// Given a representation of the overhead in two unsigned longs,
		/// we store it. 
		/// </summary>
		/// <param name="upper">The upper overhead DWORD.</param>
		/// <param name="lower">The lower overhead DWORD.</param>
		public void SetOverhead(uint upper, uint lower)
		{
			lowerStatus	= lower;
			upperStatus	= upper;
		}

		/// <summary>
		/// Given a string of ones and zeros we
		/// extract the LFSR, disparity, start lane,
		/// and speed.
		/// </summary>
		/// <param name="str">A 64 bit string representation or the overhead.</param>
		public void SetOverhead(string str)
		{
			lowerStatus				= 0;
			for(int i = 32; i < 64; ++i)
			{
				lowerStatus			<<= 1;
				if( str[i]			== '1' )
				{
					lowerStatus		|= 1;
				}
			}

			upperStatus				= 0;
			for(int i = 0; i < 32; ++i)
			{
				upperStatus			<<= 1;
				if( str[i]			== '1' )
				{
					upperStatus		|= 1;
				}
			}
		}

		/// <summary>
		/// Get the upper value of the overhead.
		/// </summary>
		/// <returns>The upper DWORD of the overhead.</returns>
		public uint GetUpper()
		{
			return this.upperStatus;
		}

		/// <summary>
		/// Get the lower value of the overhead.
		/// </summary>
		/// <returns>The lower DWORD of the overhead.</returns>
		public uint GetLower()
		{
			return this.lowerStatus;
		}

		/// <summary>
		/// Get the LFSR value of the overhead.
		/// </summary>
		/// <returns>Return the LFSR (16 bits).</returns>
		public ushort GetLfsr()
		{
			return (ushort)((this.upperStatus & (uint)EBitMaskUpper.LFSR)
				>> (int)EBitOffsetUpper.LFSR);
		}

		/// <summary>
		/// Set the LFSR of the overhead.
		/// </summary>
		/// <param name="lfsr">The new value of lfsr.</param>
		public void SetLfsr(ushort lfsr)
		{
			this.upperStatus  &= 0xFFFF0000;
			this.upperStatus  |= (lfsr & (uint)EBitMaskUpper.LFSR);
		}

		/// <summary>
		/// Get the disparity.
		/// </summary>
		/// <returns>Return the disparity (16 bits).</returns>
		public ushort GetDisparity()
		{
			return (ushort)((this.upperStatus >> (int)EBitOffsetUpper.Disparity)
				& (uint)EBitMaskUpper.Disparity);
		}

		/// <summary>
		/// Get the link width as the number of links present.
		/// </summary>
		/// <returns>Return the link width as the number of links which is 2^(value stored).</returns>
		public int GetLinkWidth()
		{
			int linkWidthBitValue = (int)((this.lowerStatus & (uint)OverheadTool.EBitMaskLower.LinkWidth)
				>> (int)OverheadTool.EBitOffsetLower.LinkWidth);      //Extract 3 bit field to get index
			int linkValue = 1 << linkWidthBitValue;	//Shift 1 x number of bits to get value

			//linkWidthBitValue 0 = 1 link, 1 = 2 links, 2 = 4 links, 3 = 8 links
			return linkValue;
		}

		/// <summary>
		/// Get the symbol error bit.
		/// </summary>
		/// <returns>Return the symbol error bit.</returns>
		public bool GetSymbolError()
		{
			return ((this.lowerStatus
				>> (int)EBitOffsetLower.SymbolError) & (uint)EBitMaskLower.SymbolError)
				!= 0;
		}

		/// <summary>
		/// Get the start lane.
		/// </summary>
		/// <returns>Return start lane.</returns>
		public int GetStartLane()
		{
			int val = (int)(((this.lowerStatus)>>(int)EBitOffsetLower.StartLane) & (uint)EBitMaskLower.StartLane);
			return val;
		}

		/// <summary>
		/// Set the start lane.
		/// </summary>
		/// <param name="startLane">Set the start lane.</param>
		public void SetStartLane(uint startLane)
		{
			this.lowerStatus &= ~((uint)EBitMaskLower.StartLane << (int)EBitOffsetLower.StartLane);
			this.lowerStatus |= (((uint)EBitMaskLower.StartLane) & startLane) << (int)EBitOffsetLower.StartLane;
		}

		/// <summary>
		/// Get the link speed (0 is 2.5GHz, 1 is 5.GHz) 
		/// </summary>
		/// <returns>Return the link speed {1 = 5.Ghz, 0 = 2.5Ghz}.</returns>
		public OverheadTool.ELinkSpeed GetLinkSpeed()
		{
			OverheadTool.ELinkSpeed speed = (OverheadTool.ELinkSpeed)
				((int) ((this.lowerStatus >> (int)EBitOffsetLower.LinkSpeed) & (int)EBitMaskLower.LinkSpeed));
			return speed;
		}

		/// <summary>
		/// Set the link speed
		/// </summary>
		/// <param name="speed_bit_value">0 = 2.5Ghz, 1 = 5.0Ghz</param>
		public void SetLinkSpeed(ushort speed_bit_value)
		{
			// To clear a single bit we need to AND with a mask in which the clear bit is 0 and all the other bits are 1.  
			// To create this mask we can shift a 1 up to the bit to be cleared and Invert it which gives us the inverse of what we need.
			// for example if we want to clear bit 9 lets shift a 1 up to bit 9 and then invert it
			//              00000000  00000000  00000010  00000000  
			// becomes 	    11111111  11111111  11111101  11111111  
			// ~(1 << 9) = 4294966527
			this.lowerStatus &= ~ ((uint)EBitMaskLower.LinkSpeed <<  (int)OverheadTool.EBitOffsetLower.LinkSpeed); //clear bit 9
			this.lowerStatus |= ((uint)speed_bit_value << (int)OverheadTool.EBitOffsetLower.LinkSpeed);
		}

		/// <summary>
		/// Is the bit speed valid bit set?
		/// </summary>
		public bool IstLinkSpeedValid()
		{
			// So if we take a 16 bit (2 byte) hard bit value we store in a 32 bit word we can
			// shift it by the number of bits we want and then mask out the high bits and we have a single bit value!
			// We can then AND the result and check if the bit is equal to 1 which gives us a true false.
			uint bit_8_shifted_and_masked = ((this.lowerStatus>> (int)OverheadTool.EBitOffsetLower.LinkSpeedValid) & (uint)EBitMaskLower.LinkSpeedValid);
			if (bit_8_shifted_and_masked == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Get the channel bonded bit.
		/// </summary>
		/// <returns>Return the channel bonding bit.</returns>
		public bool GetChannelBonded()
		{
			return ((this.lowerStatus
				>> (int)EBitOffsetLower.ChannelBonded) & (uint)EBitMaskLower.ChannelBonded)
				!= 0;
		}

		/// <summary>
		/// Get the disparity error bit.
		/// </summary>
		/// <returns>Return the disparity error bit.</returns>
		public bool GetDisparityError()
		{
			return ((this.lowerStatus
				>> (int)EBitOffsetLower.DisparityError) & (uint)EBitMaskLower.DisparityError)
				!= 0;
		}

		/// <summary>
		/// Get the electrical idle bits.
		/// </summary>
		/// <returns>Return the electrical idle bits (16 bits).</returns>
		public ushort GetElectricalIdle()
		{
			return (ushort)((this.lowerStatus
				>> (int)EBitOffsetLower.ElectricalIdle) & (uint)EBitMaskLower.ElectricalIdle);
		}

		/// <summary>
		/// Get the direction bit.
		/// </summary>
		/// <returns>Return the direction bit.</returns>
		public int GetDirection()
		{
			return (int)(this.lowerStatus >> (int)EBitOffsetLower.Direction)
				& (int)EBitMaskLower.Direction;
		}

		/// <summary>
		/// Get the scrambled bit.
		/// </summary>
		/// <returns>Return the scrambled bit.</returns>
		public bool GetScrambled()
		{
			return ((this.lowerStatus
				>> (int)EBitOffsetLower.Scrambled) & (uint)EBitMaskLower.Scrambled)
				!= 0;
		}

		/// <summary>
		/// Get the Gap bit.
		/// </summary>
		/// <returns>Return the gap bit.</returns>
		public int GetGap()
		{
			return (int)(this.lowerStatus >> (int)EBitOffsetLower.Gap)
				& (int)EBitMaskLower.Gap;
		}

		/// <summary>
		/// Get the time step based on speed.
		/// </summary>
		/// <returns>Return 4 if 2.5Ghz and 2 if 5Ghz.</returns>
		public int GetTimeStep()
		{
			int timeStep = 0;
			switch(this.GetLinkSpeed())
			{
				case OverheadTool.ELinkSpeed.SPGen1:
					timeStep = 4;
					break;
				case OverheadTool.ELinkSpeed.SPGen2:
					timeStep = 2;
					break;
				default:
					timeStep = 4;
					break;
			}
			return timeStep;
		}
		#endregion
		
		#region debug methods

		/// <summary>
		/// Show the information in the overhead to the 
		/// user.
		/// </summary>
		public void Show()
		{
			string s = "";
			if( this.GetChannelBonded() )
			{
				s		+= "CB";
			}
			else
			{
				s		+= "NCB";
			}

			s			+= ", Dir=" + this.GetDirection().ToString();
			s			+= ", Disp=" + this.GetDisparity().ToString();
			s			+= ", Idle=" + this.GetElectricalIdle().ToString();
			s			+= ", lfsr=" + this.GetLfsr().ToString();
			s			+= ", speed=" + this.GetLinkSpeed().ToString();
			s			+= ", width=" + this.GetLinkWidth().ToString();

			if( this.GetScrambled() )
			{
				s		+= ", SCR";
			}
			else
			{
				s		+= ", SNCR";
			}

			s			+= ", start=" + this.GetStartLane().ToString();

			if( this.GetSymbolError() )
			{
				s		+= ", SE";
			}
			else
			{
				s		+= ", NSE";
			}

			MessageBox.Show( s );
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			OverheadTool ov		= new OverheadTool( this.upperStatus, this.lowerStatus );
			return ov;
		}

		#endregion
	}

	#endregion
}
