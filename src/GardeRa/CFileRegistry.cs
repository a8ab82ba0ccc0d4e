/*
 * Keeps a sorted in-memory list of campaign files and, for each campaign, an on-disk archive in
 * campaigns/<name>/. In that archive, archive.dat holds the file bytes back to back and
 * archive.idx holds one record per file: filename, size, date and start offset. WriteToArchive
 * appends a record and then the data. LoadItemsFromIndex rebuilds the list from the index and
 * deletes both files if the offsets and total length do not line up. The three loaders read a
 * file's bytes back by archiveIndex and size, and return false or null for an entry whose
 * archiveIndex is still -1. InsertFileItem keeps the list in Compare order and FindFileItem
 * searches it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace GardeRa
{
	/// <summary>
	/// One entry in the registry, identified by filename, size and date, plus where its bytes sit
	/// in the campaign archive once it has been stored there.
	/// </summary>
	public class CFileItem : IDisposable
	{
		/// <summary>
		/// Picks the campaigns/&lt;name&gt;/ folder that every loader opens; InsertFileItem sets
		/// it.
		/// </summary>
		public string campaignName;
		
		public string filename;
		/// <summary>
		/// The number of bytes the loaders copy from archiveIndex onward, and the amount
		/// LoadItemsFromIndex adds up to check that the next offset follows on.
		/// </summary>
		public int size;
		public string date;
		public defFileType fileType;
		/// <summary>
		/// LoadItemsFromIndex sets this to false for each entry it finds at the expected offset in
		/// the archive.
		/// </summary>
		public bool requested;
		public bool valid;
		public Image image; //Image object

		public int archiveIndex; //the position in the archive that the start of this file exists.

		public CFileItem()
		{
			filename = "";
			size = 0;
			date = "";
			fileType = defFileType.FILE_TYPE_UNKNOWN;
			requested = false;
			valid = true;
			image = null;
			// -1 means the bytes are not in the archive yet; WriteToArchive and LoadItemsFromIndex
			// set the real offset.
			archiveIndex = -1;
		}

		/// <summary>
		/// Copies size bytes from archive.dat, starting at archiveIndex, into a new memory stream
		/// in chunks of up to 10000 bytes, then decodes them into image.
		/// </summary>
		public bool LoadItemImage()
		{
			byte[] buffer = null;
			int i, tempSize, tempSize2;
			MemoryStream memoryStream = null;

			FileStream filestreamA = null;

			// The entry has no bytes in the archive yet, so there is nothing to read.
			if (this.archiveIndex < 0)
			{
				return false;
			}

			buffer = new byte[10000]; 
			
			filestreamA = System.IO.File.Open(@"campaigns/" + this.campaignName + @"/" + "archive.dat", FileMode.Open);
			filestreamA.Seek(this.archiveIndex, SeekOrigin.Begin);

			memoryStream = new MemoryStream();

			tempSize2 = this.size;

			// Stops once size bytes are copied, or earlier if Read returns 0 at the end of the
			// file; a short archive leaves a short stream for the decoder.
			while (tempSize2 > 0) 
			{
				if (tempSize2 > 10000)
				{
					tempSize = filestreamA.Read(buffer, 0, 10000);
				}
				else
				{
					tempSize = filestreamA.Read(buffer, 0, tempSize2);
				}

				if (tempSize > 0) 
				{
					// The loop covers the whole chunk, so every pair is swapped twice and the
					// chunk ends in its read order. With 1,2,3, i=0 gives 3,2,1, i=1 swaps the
					// middle with itself and i=2 gives back 1,2,3.
					for (i = 0; i < tempSize; i++)
					{
						byte temp = buffer[i];
						buffer[i] = buffer[tempSize - i - 1];
						buffer[tempSize - i - 1] = temp;
					}

					memoryStream.Write(buffer, 0, tempSize);
					tempSize2 -= tempSize;
				}
				else
				{
					break;
				}
			}

			// The file is closed before decoding; the bytes now live only in memoryStream.
			filestreamA.Close(); 

			try 
			{ 
				// A failed decode returns false and leaves image unchanged. The image reads from
				// the stream as long as it lives, so a decoded one keeps it open.
				memoryStream.Position = 0;
				this.image = System.Drawing.Image.FromStream(memoryStream); 
			} 
			catch(Exception e) 
			{ 
				if (memoryStream != null) memoryStream.Dispose();
				return false; 
			} 

			return true;
		}

		/// <summary>
		/// Same chunked copy as LoadItemImage, but into the caller's stream at its current
		/// position. The stream is left at its end, so the caller must rewind before reading, and
		/// the result is true even if the archive ended early.
		/// </summary>
		public bool LoadItemMemoryStream(MemoryStream tempMemoryStream)
		{
			byte[] buffer = null;
			int i, tempSize, tempSize2;

			FileStream filestreamA = null;

			if (this.archiveIndex < 0)
			{
				return false;
			}

			buffer = new byte[10000]; 
			
			filestreamA = System.IO.File.Open(@"campaigns/" + this.campaignName + @"/" + "archive.dat", FileMode.Open);
			filestreamA.Seek(this.archiveIndex, SeekOrigin.Begin);

			tempSize2 = this.size;

			while (tempSize2 > 0) 
			{
				if (tempSize2 > 10000)
				{
					tempSize = filestreamA.Read(buffer, 0, 10000);
				}
				else
				{
					tempSize = filestreamA.Read(buffer, 0, tempSize2);
				}

				if (tempSize > 0) 
				{
					for (i = 0; i < tempSize; i++)
					{
						byte temp = buffer[i];
						buffer[i] = buffer[tempSize - i - 1];
						buffer[tempSize - i - 1] = temp;
					}

					tempMemoryStream.Write(buffer, 0, tempSize);
					tempSize2 -= tempSize;
				}
				else
				{
					break;
				}
			}

			filestreamA.Close(); 
			
			return true;
		}

		/// <summary>
		/// Builds a brush from the archived image with the colour matrix applied; returns null if
		/// the file is not in the archive yet or its bytes do not decode.
		/// </summary>
		public TextureBrush GetTextureBrush(System.Drawing.Imaging.ColorMatrix p_colorMatrix)
		{
			byte[] buffer = null;
			int i, tempSize, tempSize2;
			MemoryStream memoryStream = null;

			FileStream filestreamA = null;

			if (this.archiveIndex < 0)
			{
				return null;
			}

			buffer = new byte[10000]; 
			
			filestreamA = System.IO.File.Open(@"campaigns/" + this.campaignName + @"/" + "archive.dat", FileMode.Open);
			filestreamA.Seek(this.archiveIndex, SeekOrigin.Begin);

			memoryStream = new MemoryStream();

			tempSize2 = this.size;

			while (tempSize2 > 0) 
			{
				if (tempSize2 > 10000)
				{
					tempSize = filestreamA.Read(buffer, 0, 10000);
				}
				else
				{
					tempSize = filestreamA.Read(buffer, 0, tempSize2);
				}

				if (tempSize > 0) 
				{
					for (i = 0; i < tempSize; i++)
					{
						byte temp = buffer[i];
						buffer[i] = buffer[tempSize - i - 1];
						buffer[tempSize - i - 1] = temp;
					}

					memoryStream.Write(buffer, 0, tempSize);
					tempSize2 -= tempSize;
				}
				else
				{
					break;
				}
			}

			filestreamA.Close(); 
			 
			// The attributes carry p_colorMatrix into the DrawImage call below, which produces the
			// tinted copy.
			System.Drawing.Imaging.ImageAttributes imageAttributes1 = new System.Drawing.Imaging.ImageAttributes();
			imageAttributes1.SetColorMatrix(p_colorMatrix);

			TextureBrush textureBrush1 = null;

			Image tempImage = null;

			try
			{

				memoryStream.Position = 0;
				tempImage = System.Drawing.Image.FromStream(memoryStream);

				Rectangle rect1 = new Rectangle(0, 0, tempImage.Width, tempImage.Height);
				// The matrix is drawn into a copy first: Mono's GDI+ ignores the attributes of a
				// texture brush and stops it tiling.
				Bitmap tinted = new Bitmap(tempImage.Width, tempImage.Height);
				using (Graphics graphics = Graphics.FromImage(tinted))
				{
					graphics.DrawImage(tempImage, rect1, 0, 0, tempImage.Width, tempImage.Height, GraphicsUnit.Pixel, imageAttributes1);
				}
				textureBrush1 = new TextureBrush(tinted);
				// Only the decoded image is dropped here; the brush is built from the tinted copy.
				tempImage.Dispose();
			}
			catch (Exception ex)
			{
				if (memoryStream != null) memoryStream.Dispose();
				imageAttributes1.Dispose();
				return null;
			}

			memoryStream.Dispose();
			imageAttributes1.Dispose();

			return textureBrush1;
		}

		/// <summary>
		/// Appends one index record and then the stream's bytes to the end of archive.dat, creating
		/// either file empty if it is missing. The record stores this.size as it is, not the number
		/// of bytes copied, so the two must agree. Otherwise the next LoadItemsFromIndex finds
		/// archive.dat longer or shorter than the index says and deletes the archive.
		/// </summary>
		public void WriteToArchive(string p_campaignName, Stream p_dataStream)
		{
			int tempSize;

			if (!System.IO.File.Exists(@"campaigns/" + p_campaignName + @"/" + "archive.idx") )
			{
				System.IO.File.Create(@"campaigns/" + p_campaignName + @"/" + "archive.idx").Dispose();
			}

			if (!System.IO.File.Exists(@"campaigns/" + p_campaignName + @"/" + "archive.dat") )
			{
				System.IO.File.Create(@"campaigns/" + p_campaignName + @"/" + "archive.dat").Dispose();
			}

			// The record fields go in the order LoadItemsFromIndex reads them back: string, int,
			// string, int.
			System.IO.BinaryWriter BinWriter = new System.IO.BinaryWriter(System.IO.File.Open(@"campaigns/" + p_campaignName + @"/" + "archive.idx", FileMode.Append));
			BinWriter.Write(this.filename);
			BinWriter.Write(this.size);
			BinWriter.Write(this.date);

			System.IO.FileStream FileStreamA = System.IO.File.Open(@"campaigns/" + p_campaignName + @"/" + "archive.dat", FileMode.Open);
			// The offset is the length before this file's data is appended. With 150 bytes already
			// stored, this file starts at 150.
			this.archiveIndex = (int)FileStreamA.Length;
			FileStreamA.Close();
			BinWriter.Write(this.archiveIndex);
			BinWriter.Close();

			byte[] tempBuffer = new byte[10000];

			System.IO.FileStream FileStreamB = System.IO.File.Open(@"campaigns/" + p_campaignName + @"/" + "archive.dat", FileMode.Append);

			tempSize = 1;

			// Reads p_dataStream from its current position until Read returns 0, so the caller
			// must position it at the start of the data.
			while (tempSize > 0) 
			{
				tempSize = p_dataStream.Read(tempBuffer, 0, 10000);
				if (tempSize > 0) 
				{
					for (int i = 0; i < tempSize; i++)
					{
						byte temp = tempBuffer[i];
						tempBuffer[i] = tempBuffer[tempSize - i - 1];
						tempBuffer[tempSize - i - 1] = temp;
					}

					FileStreamB.Write(tempBuffer, 0, tempSize);
				}
			}
			
			FileStreamB.Close();
		}

		/// <summary>
		/// Opens the file at p_filename, archives its contents and closes it; size must already
		/// match that file's length.
		/// </summary>
		public void WriteToArchive(string p_campaignName, string p_filename)
		{
			FileStream tempFileStream = System.IO.File.OpenRead(p_filename);
			this.WriteToArchive(p_campaignName, tempFileStream);
			tempFileStream.Close();
		}

		protected virtual void Dispose (bool explicitCalled)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The list of CFileItem entries in ascending Compare order. FindFileItem's binary search
	/// depends on that order, which InsertFileItem keeps, so items added any other way can make
	/// lookups miss.
	/// </summary>
	public class CFileRegistry : IDisposable
	{
		public ArrayList files;

		public CFileRegistry()
		{
			this.files = new ArrayList();
		}

		protected virtual void Dispose (bool explicitCalled)
		{
			if (explicitCalled)
			{
				this.Clear();
				{
					IDisposable tempObject = this.files as IDisposable;
					if (tempObject != null)	
					{
						tempObject.Dispose ();
					}
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		public void Clear()
		{
			this.files.Clear();
		}

		/// <summary>
		/// Orders by filename, then size, then date, and returns negative when the key sorts before
		/// p_fileItem. For the same filename with size 100 against 120, it returns -20.
		/// </summary>
		public static int Compare(string p_filename, int p_size, string p_date, CFileItem p_fileItem)
		{
			int tempInt = string.Compare(p_filename, p_fileItem.filename);
			if (tempInt != 0)
			{
				return tempInt;
			}
			else
			{
				tempInt = p_size - p_fileItem.size;
				if (tempInt != 0)
				{
					return tempInt;
				}
				else
				{
					return string.Compare(p_date, p_fileItem.date);
				}
			}
		}

		/// <summary>
		/// Binary search between tempIndex1 and tempIndex2; returns the matching entry, or null
		/// once the range closes without a match.
		/// </summary>
		public CFileItem FindFileItem(string p_filename, int p_size, string p_date)
		{
			// Starts at Count/2 rather than at the middle of 0..Count-1; with 4 items the first
			// probe is index 2.
			int tempIndex = this.files.Count/2;

			int tempIndex1 = 0;
			int tempIndex2 = this.files.Count - 1;

			if (this.files.Count == 0)
			{
				return null;
			}

			while (true)
			{
				if (CFileRegistry.Compare(p_filename, p_size, p_date, (CFileItem)this.files[tempIndex]) > 0)
				{//greater than
					// The key is larger than the last candidate, so it is not in the list.
					if (tempIndex == tempIndex2)
					{
						return null;
					}

					tempIndex1 = tempIndex + 1;
					tempIndex = (tempIndex1 + tempIndex2)/2;
				}
				else if (CFileRegistry.Compare(p_filename, p_size, p_date, (CFileItem)this.files[tempIndex]) < 0)
				{//less than
					if (tempIndex == tempIndex1)
					{
						return null;
					}

					tempIndex2 = tempIndex - 1;
					tempIndex = (tempIndex1 + tempIndex2)/2;
				}
				else
				{
					return (CFileItem)this.files[tempIndex];
				}
			}
		}

		/// <summary>
		/// Runs the same search as FindFileItem but inserts a new entry where the search ends. An
		/// equal key returns the existing entry unchanged, keeping its fileType and campaignName,
		/// so each filename, size and date has only one entry. With files [b], inserting a goes in
		/// at 0 and inserting c is appended.
		/// </summary>
		public CFileItem InsertFileItem(string p_filename, int p_size, string p_date, defFileType p_fileType, string p_campaignName)
		{
			/*
				Insert file into files list
			*/
			int tempIndex;

			CFileItem tempFileItem1 = null;
			CFileItem tempFileItem2 = null;
			CFileItem tempFileItem3 = null;

			tempIndex = this.files.Count/2;

			int tempIndex1 = 0;
			int tempIndex2 = this.files.Count - 1;

			if (this.files.Count == 0)
			{
				tempFileItem1 = new CFileItem();
				tempFileItem1.filename = p_filename;
				tempFileItem1.date = p_date;
				tempFileItem1.size = p_size;
				tempFileItem1.fileType = p_fileType;
				tempFileItem1.campaignName = p_campaignName;
				this.files.Insert(tempIndex, tempFileItem1);

				return tempFileItem1;
			}

			while (true)
			{
				// Compare is called again in the else-if, so an equal key falls through both tests
				// to the final branch.
				if (CFileRegistry.Compare(p_filename, p_size, p_date, (CFileItem)this.files[tempIndex]) < 0)
				{//less than
					if (tempIndex == tempIndex1)
					{
						tempFileItem2 = new CFileItem();

						tempFileItem2.filename = p_filename;
						tempFileItem2.size = p_size;
						tempFileItem2.date = p_date;
						tempFileItem2.fileType = p_fileType;
						tempFileItem2.campaignName = p_campaignName;

						this.files.Insert(tempIndex, tempFileItem2);

						return tempFileItem2;
					}

					tempIndex2 = tempIndex - 1;
					tempIndex = (tempIndex1 + tempIndex2)/2;
				}
				else if (CFileRegistry.Compare(p_filename, p_size, p_date, (CFileItem)this.files[tempIndex]) > 0)
				{//greater than
					if (tempIndex == tempIndex2)
					{
						tempFileItem3 = new CFileItem();
						tempFileItem3.filename = p_filename;
						tempFileItem3.size = p_size;
						tempFileItem3.date = p_date;
						tempFileItem3.fileType = p_fileType;
						tempFileItem3.campaignName = p_campaignName;
						
						// Appends when the key is past the last item; otherwise it goes just after
						// tempIndex.
						if (tempIndex == this.files.Count - 1)
						{
							this.files.Add(tempFileItem3);
						}
						else
						{
							this.files.Insert(tempIndex + 1, tempFileItem3);
						}

						return tempFileItem3;
					}

					tempIndex1 = tempIndex + 1;
					tempIndex = (tempIndex1 + tempIndex2)/2;
				}
				else
				{
					return (CFileItem)this.files[tempIndex];
				}
			}
		}

		/// <summary>
		/// Rebuilds the registry from archive.idx and checks it against archive.dat. If the check
		/// fails, or only one of the two files exists, both files are deleted and a failure is
		/// posted to chat. If neither exists, nothing is posted.
		/// </summary>
		public void LoadItemsFromIndex(string p_campaignName, CChatFlash p_chatFlash, RichTextBox p_chatOut)
		{
			/*
			 Load index to see what we have 
			*/
			System.IO.BinaryReader BinReader = null;

			int tempInt = 0;
			bool tempCachedComplete = false;
			bool cacheExists = false;
			CFileItem tempFileItem = null;

			string tempFilename = null;
			string tempDate = null;

			int tempSize;
			int tempIndex;

			//clear our Registry
			this.Clear();

			tempCachedComplete = false;

			// True when either file exists, so a lone idx or dat counts as a broken archive and is
			// deleted below.
			cacheExists = System.IO.File.Exists(@"campaigns/" + p_campaignName + @"/" + "archive.idx") || System.IO.File.Exists(@"campaigns/" + p_campaignName + @"/" + "archive.dat");

			if (System.IO.File.Exists(@"campaigns/" + p_campaignName + @"/" + "archive.idx") && System.IO.File.Exists(@"campaigns/" + p_campaignName + @"/" + "archive.dat"))
			{
				tempInt = 0;
				
				//read archive.idx
				BinReader = new System.IO.BinaryReader(System.IO.File.Open(@"campaigns/" + p_campaignName + @"/" + "archive.idx", FileMode.Open));
				tempCachedComplete = true;

				// An index ending inside a record (an interrupted write) fails the check too.
				try
				{
					// PeekChar returns -1 at the end of the index, which ends the loop.
					while (BinReader.PeekChar() != -1)
					{
						tempFilename = BinReader.ReadString();

						tempSize = BinReader.ReadInt32();
						
						tempDate = BinReader.ReadString();

						tempIndex = BinReader.ReadInt32();

						tempFileItem = InsertFileItem(tempFilename, tempSize, tempDate, defFileType.FILE_TYPE_UNKNOWN, p_campaignName);
					
						if (tempFileItem != null)
						{
							// Each record must start where the previous one ended. Sizes 100 then
							// 50 need offsets 0 and 100; a record at 120 stops the walk and fails
							// the check.
							if (tempInt == tempIndex)
							{
								tempFileItem.archiveIndex = tempIndex;
								tempFileItem.requested = false;
								tempInt += tempSize;
							}
							else
							{
								tempCachedComplete = false;
								break;
							}
						}
					}
				}
				catch (EndOfStreamException)
				{
					tempCachedComplete = false;
				}

				BinReader.Close();

				//check the size of the archive file
				System.IO.FileStream tempFileStream2 = System.IO.File.Open(@"campaigns/" + p_campaignName + @"/" + "archive.dat", FileMode.Open);

				// The data file must be exactly the sum of the sizes, 150 in the example above.
				if (tempFileStream2.Length != tempInt)
				{
					tempCachedComplete = false;
				}

				tempFileStream2.Close();
			}

			// File.Delete does nothing for a missing file, so a lone file is removed without
			// error.
			if (!tempCachedComplete && cacheExists)
			{
				System.IO.File.Delete(@"campaigns/" + p_campaignName + @"/" + "archive.idx");
				System.IO.File.Delete(@"campaigns/" + p_campaignName + @"/" + "archive.dat");

				p_chatFlash.AddChatFlash(p_chatOut, "* [b]Binary archive failed integrity check - archive wiped");
			}
			else if (cacheExists)
			{
				p_chatFlash.AddChatFlash(p_chatOut, "* [b]Archive integrity passed");
			}
		}
	}
}
