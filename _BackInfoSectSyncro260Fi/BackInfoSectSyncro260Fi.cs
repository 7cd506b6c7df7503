using _BackInfoSectSyncro100Fi;
using _BackInfoSectSyncro400Fi;

namespace _BackInfoSectSyncro260Fi
{
	/// <summary>
	/// Settings image of the section module with firmware 260, 60 bytes: the firmware 100 image
	/// followed by the positions of 16 sections (the key that edits them shows from 260 on). It
	/// reads the registry values that BackInfoSectSyncro400Fi keeps.
	/// </summary>
	public struct BackInfoSectSyncro260Fi
	{
		public BackInfoSectSyncro100Fi Syncro100;
		public byte NewPositionSections0;
		public byte NewPositionSections1;
		public byte NewPositionSections2;
		public byte NewPositionSections3;
		public byte NewPositionSections4;
		public byte NewPositionSections5;
		public byte NewPositionSections6;
		public byte NewPositionSections7;
		public byte NewPositionSections8;
		public byte NewPositionSections9;
		public byte NewPositionSections10;
		public byte NewPositionSections11;
		public byte NewPositionSections12;
		public byte NewPositionSections13;
		public byte NewPositionSections14;
		public byte NewPositionSections15;

		public void GetInfoFromRegistry()
		{
			this.Syncro100.GetInfoFromRegistry();
			object Image = this;
			SyncroFiRegistry.Load(Image);
			this = (BackInfoSectSyncro260Fi)Image;
		}
	}
}
