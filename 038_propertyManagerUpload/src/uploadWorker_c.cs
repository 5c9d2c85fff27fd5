/*
 * Uploads one file to the upload web service on a background thread: a header message announces
 * the upload and its chunk count, then the file is read and sent in numbered chunks of at most
 * CHNKSIZE bytes, all tagged with one upload GUID. Progress is reported after the header and after
 * each chunk, and cancellation is checked at each of those points, telling the service to cancel
 * the upload before stopping.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.ComponentModel;


namespace propertyManagerUpload
{
	public class uploadWorker_c : BackgroundWorker
	{
		/// <summary>
		/// Chunk size in bytes; it sets both the chunk count and each chunk's file offset.
		/// </summary>
		public const long CHNKSIZE=2048000;
		private string m_loginSession;
		private string m_supplierName;
		private string m_userID;
		private string m_fileName;
		private int    m_supplierID = -1;
		public uploadWorker_c(string	loginSession,
						 string catalogName,
						 int	supplierId,
						 string	userid,
						 string fileName)
		{
			m_loginSession = loginSession;
			m_supplierName = catalogName;
			m_supplierID   =	supplierId;
			m_userID	  =	 userid;
			m_fileName	 =	fileName;
			WorkerReportsProgress = true;
			WorkerSupportsCancellation = true;
			// ReportProgress in iUploading needs WorkerReportsProgress set above, or it throws.
			this.DoWork+=new DoWorkEventHandler(iUploading);

		}
		// A background process that lets the upload run until done
		private void iUploading(object sender, DoWorkEventArgs e) 
		{
			// The client comes from the shared manager's per-type cache, so repeated uploads reuse
			// one client.
			UploadWS.UploadWSSoapClient uploadWebService = App.webServiceManager.addWebService<UploadWS.UploadWSSoapClient>();
			UploadWS.SupplierModelHeaderData smhdata = new UploadWS.SupplierModelHeaderData();
			Guid uploadId =Guid.NewGuid();
			FileInfo fi=new FileInfo(m_fileName);
			long fileLength=fi.Length;
			long dummy=0;
			// Integer quotient plus one: a 5,000,000-byte file gives 2 remainder 904,000, so 3
			// chunks.
			int totalNumChunks=(int)Math.DivRem(fileLength, CHNKSIZE, out dummy)+1;
			// Drops the last four characters of the file name, so "bolt.zip" becomes "bolt".
			string name=fi.Name.Substring(0,fi.Name.Length-4);
			smhdata.Chunk=0;
			smhdata.FileName=m_fileName;
			smhdata.SupplierModelId=name;
			smhdata.MessageId=Guid.NewGuid();
			smhdata.UploadId=uploadId;
			smhdata.SendersTimeStamp=DateTime.UtcNow;
			smhdata.SupplierId=m_supplierID;
			smhdata.SupplierName=m_supplierName;
			smhdata.UserId= m_userID;
			// The login session string must parse as a GUID, or this constructor throws before
			// anything is sent.
			smhdata.SessionId= new Guid(m_loginSession);
			smhdata.MessageType=UploadWS.UploadMessageType.SupplierModelHeader;
			smhdata.NumChunks=totalNumChunks;
			uploadWebService.SendSupplierModelHeader(smhdata);
			ReportProgress(1);
			if (CancellationPending) 
			{
				uploadWebService.CancelUpload(uploadId);
				e.Cancel = true;
				return;
			}

			
			FileStream fs=File.OpenRead(m_fileName);
			try
			{
				for (int loop=0;loop<totalNumChunks;++loop)
				{
					UploadWS.ChunkData chnkData=new UploadWS.ChunkData();
					// Chunks are numbered from 1, because 0 is the header.
					chnkData.Chunk=loop+1;
					chnkData.MessageId=Guid.NewGuid();
					chnkData.MessageType=UploadWS.UploadMessageType.SupplierModelChunk;
					chnkData.NumChunks=totalNumChunks;
					chnkData.SendersTimeStamp=DateTime.UtcNow;
					chnkData.UploadId=uploadId;
					// Each chunk starts at (Chunk-1)*CHNKSIZE, so chunk 3 begins at byte
					// 4,096,000.
					fs.Seek((chnkData.Chunk-1)*CHNKSIZE, System.IO.SeekOrigin.Begin);
					int b;
					int start=1;


					// Full chunks take CHNKSIZE bytes; the last takes the rest, 904,000 in the
					// 5,000,000-byte example.
					long numBytesToRead=0;

					//last one partial size
					if (chnkData.Chunk <chnkData.NumChunks)
						numBytesToRead=CHNKSIZE;
					else
						numBytesToRead=fileLength-(chnkData.Chunk-1)*CHNKSIZE;
					chnkData.Data=new byte[numBytesToRead];
					
					// Copies byte by byte until the stream ends or CHNKSIZE bytes have been
					// copied.
					while ((b = fs.ReadByte()) > -1)
					{
						chnkData.Data[start-1]=(byte)b;
						start++;
						if (start>CHNKSIZE)
							break;
					}
					uploadWebService.SendDataChunk(chnkData);
					
					// Rounded to the nearest percent: with 3 chunks, the first reports 33.33 +
					// 0.5, truncated to 33.
					double percCompl=(1.0+loop)/totalNumChunks*100.0;
			        int intPercCompl = (int)(percCompl + 0.5);
					ReportProgress(intPercCompl);

					if (CancellationPending) 
					{
						uploadWebService.CancelUpload(uploadId);
						e.Cancel = true;
						break;
					}
				}
			}
			finally
			{
				fs.Close();
				if (!e.Cancel)
				{					
					// Waits half a second before the worker completes, only when the upload was
					// not cancelled.
					System.Threading.Thread.Sleep(500);
				}
			}
		}
	}
}
