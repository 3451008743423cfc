/*
 * Stores one text per draft name as a file under AppPath plus the Draft folder. SetDraft replaces
 * the file with a length-prefixed UTF-16 string, which GetDraft reads back.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LordaVel
{
	class Draft
	{
		private frmMain MainForm;
		private string Path;
		
		public Draft(frmMain Form)
		{
			MainForm = Form;
			Path = MainForm.Options.AppPath+MainForm.Options.Draft;		
		}
		

		/// <summary>
		/// Returns "" for a missing or unreadable file; errors are logged through MainForm.log, not
		/// thrown.
		/// </summary>
		public string GetDraft(string DraftName)
		{
			string Res = Path+DraftName;
			if (File.Exists(Res))
			{
				string GetTxt="";
				try
				{		 
					FileStream fs = new FileStream(Res,FileMode.Open,FileAccess.Read);
					BinaryReader rd = new BinaryReader(fs,System.Text.Encoding.Unicode);
					try
					{
						try
						{
							GetTxt = rd.ReadString();
						}
						catch (Exception ex)
						{
							MainForm.log.Error("Draft.GetDraft : " + ex.Message);
						}
					}
					finally
					{
						rd.Close();
						fs.Close();
					}
				}
				catch (Exception ex)
				{
					MainForm.log.Error("Draft.GetDraft 2 : " + ex.Message);
				}
				return GetTxt;
			}
			else
				return "";
		}

		/// <summary>
		/// Write failures are only logged.
		/// </summary>
		public void SetDraft(string DraftName, string Text)
		{
			try
			{
				string FileName = Path + DraftName;
				FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
				BinaryWriter wr = new BinaryWriter(fs, System.Text.Encoding.Unicode);
				try
				{
					wr.Write(Text);
				}
				catch (Exception ex)
				{
					MainForm.log.Error("Draft.SetDraft : " + ex.Message);
				}
				finally
				{
					wr.Close();
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				MainForm.log.Error("Draft.SetDraft 2 : " + ex.Message);
			}
		}
	}
}
