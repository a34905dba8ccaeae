/*
 * Saves the context's blank into a model database file other than its own, together with a
 * temporary preview image. The class derives from SaveBlank and reuses its SaveNames list, blank
 * lookup, preview size and saved-event; it hides the static label, icon and execute-check members
 * with new versions. Execute checks the context and the blank, then calls DoSaveBlankCopy. That
 * method takes SaveNames[0] or asks the user for a path, can render a PNG next to that path,
 * passes it to ModelDatabase.SaveModel and deletes it afterwards. A non-empty returned path makes
 * Execute raise ProjectSavedEvent; an empty one means the dialog was cancelled or the save failed.
 */
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using fmInterfaceBase;
using fmHyperDent.AppLogic;
using landaRex;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to save a blank copy not loosing the original filename.
	/// </summary>
	public class SaveBlankCopy : SaveBlank
	{
		/// <summary>
		/// CommandLabel.
		/// </summary>
		static Sylenix.Utils.LocString mLabel;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SaveBlankCopy()
		{
			commandMessage.UpdateImmediately = false;
			commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlank_InteractionMessage", "Choose file path to save blank.");
			commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlank_ErrorMessage", "Blank could not be saved.");
			commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SaveBlank_MainMessage", "Blank saved.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.Default;
		}

		/// <summary>
		/// GetLabel.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>CommandLabel.</returns>
		public static new Sylenix.Utils.LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new Sylenix.Utils.LocString("Command_SaveBlank_LabelCopy", "Save copy of blank");
			}
			return mLabel;
		}

		/// <summary>
		/// GetIconName.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>Icon name.</returns>
		public static new string GetIconName(CommandContext cc)
		{
			return "SaveProjectCopy";
		}

		/// <summary>
		/// CanBeExecuted.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>true/false</returns>
		public static new bool CanBeExecuted(CommandContext cc)
		{
			// These are the same checks as SaveBlank.CanBeExecuted: a model, a blank model that
			// has a blank, and no system lock on it.
			if (cc == null || cc.Model == null) return false;
			BlankModel blankModel = GetBlankModel(cc);
			if (blankModel == null || blankModel.GetBlank() == null) return false;
			if (cc.IsSystemLockPresent(blankModel)) return false;
			return true;
		}

		/// <summary>
		/// PreExecute.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>true/false</returns>
		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc)) return false;
			return true;
		}

		/// <summary>
		/// Execute.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <returns>true/false</returns>
		public override bool Execute(CommandContext cc)
		{
			// The checks are repeated here without the lock test, and a failure returns false
			// before FireCommandEnded is called.
			if (cc == null || cc.Model == null) return false;
			string resultPath = string.Empty;
			try
			{
				BlankModel blankModel = GetBlankModel(cc);
				if (blankModel == null || blankModel.GetBlank() == null) return false;
				resultPath = DoSaveBlankCopy(cc, blankModel);

			}
			catch (Exception e)
			{
				Sylenix.Utils.LocString title = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(e.Message, new object[] { title.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

				commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
				FireCommandEnded();
				return false;
			}
			FireCommandEnded();

			// notification for StartView to update list of recently used files
			if (!string.IsNullOrEmpty(resultPath))
				FireProjectSavedEvent(new List<string>(new string[] { resultPath }));

			return true;
		}

		/// <summary>
		/// This is not performed as a undoable action.
		/// </summary>
		/// <param name="cc">cc</param>
		/// <param name="blankModel">The blank to be changed.</param>
		protected string DoSaveBlankCopy(CommandContext cc, BlankModel blankModel)
		{
			if (cc == null || blankModel == null || blankModel.GetBlank() == null) return string.Empty;

			// A preset name from SaveNames skips the dialog entirely. A null or empty first entry
			// falls back to asking the user.
			string saveName = (SaveNames != null && SaveNames.Count > 0) ? SaveNames[0] : string.Empty;
			try
			{
				if (string.IsNullOrEmpty(saveName))
				{
					using (SaveFileDialog saveFileDialog = new SaveFileDialog())
					{
						saveFileDialog.Filter = Globals.ProjectFileFilter(false);
						// FilterIndex is one-based, so this preselects the second entry of the
						// project file filter.
						saveFileDialog.FilterIndex = 2;
						saveFileDialog.RestoreDirectory = true;
						saveFileDialog.Title = MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveBlank", "Save blank") + string.Format(" - {0}", blankModel.GetBlank().Name);
						string lastFolder = AppGlobals.Instance().GetValue("lastUsedProjectFolder") as string;
						// lastUsedProjectFolder is only read here; this method does not write the
						// chosen folder back.
						if (lastFolder != null)
							saveFileDialog.InitialDirectory = lastFolder;

						if (DialogUtil.ShowModalDialog(saveFileDialog, Globals.GetApplicationForm()) == DialogResult.OK)
						{
							saveName = saveFileDialog.FileName;
						}
						else
						{
							// saveName stays empty, so nothing below runs and the method returns
							// an empty path. Execute then ends the command without raising
							// ProjectSavedEvent.
							commandMessage.MessageType = CommandMessage.MessageTypeEnum.Default;
						}
					}
				}

				if (!string.IsNullOrEmpty(saveName))
				{
					ModelDatabase db = new ModelDatabase(saveName);
					// The preview is written beside the target with the same base name; for
					// example, D:\work\blank7.dat gives D:\work\blank7.png. FileMode.Create
					// replaces any file already at that path.
					string savePath = Path.GetDirectoryName(saveName);
					string saveNameWithoutExt = Path.GetFileNameWithoutExtension(saveName);

					int displayedImage = 1;
					bool previewWritten = false;
					AppGlobals ag = AppGlobals.Instance();
					if (ag != null)
					{
						// A missing setting keeps 1.
						displayedImage = (int?)ag.GetValue("savedBlanks_DisplayedData_ProjectImageType") ?? 1;
					}

					// sketch
					if (displayedImage == 0)
					{
						// This branch has no catch of its own, unlike the real-image branch. A
						// failure while rendering or writing the sketch reaches the outer catch,
						// so the blank is not saved and an empty path is returned.
						fmPrintDocument.DentalPrintData data = CalcInfoConverter.GetDentalPrintData();
						DomainModel model = cc.Model;
						List<BlankModel> listBlankModels = new List<BlankModel>();
						listBlankModels.Add(blankModel);

						List<BlankImageData> imageData = CalcInfoConverter.GetBlankImageDataFromModel(model, listBlankModels, false);
						using (BlankImageCreator dlg = new BlankImageCreator(data, imageData, blankModel, null))
						{
							// The sketch is drawn at ImgSize, which is 320 by 240 pixels.
							using (Bitmap bitmap = dlg.CreateProjectSketch(ImgSize.Width, ImgSize.Height, 0.3f))
							{
								using (FileStream fs = new FileStream(savePath + "\\" + saveNameWithoutExt + ".png", FileMode.Create, FileAccess.Write))
								{
									previewWritten = true;
									if (StringUtil.EqualsNonCaseSensitive(".png", ".jpeg"))
										bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
									else if (StringUtil.EqualsNonCaseSensitive(".png", ".png"))
										bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
									else
										bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
								}
							}
						}
					}

						// real image
					else if (displayedImage == 1)
					{
						// A failure producing the photo-like image is swallowed so the blank is
						// still saved, possibly without a preview image.
						try
						{
							fmPrintDocument.DentalPrintData data = CalcInfoConverter.GetDentalPrintData();
							DomainModel model = cc.Model;
							List<BlankModel> listBlankModels = new List<BlankModel>();
							listBlankModels.Add(blankModel);

							List<BlankImageData> imageData = CalcInfoConverter.GetBlankImageDataFromModel(model, listBlankModels, false);
							using (BlankImageCreator dlg = new BlankImageCreator(data, imageData, blankModel, null))
							{
								// In this branch the image size comes from GetRealImage, not from
								// ImgSize.
								using (Bitmap bitmap = dlg.GetRealImage(blankModel))
								{
									using (FileStream fs = new FileStream(savePath + "\\" + saveNameWithoutExt + ".png", FileMode.Create, FileAccess.Write))
									{
										previewWritten = true;
										if (StringUtil.EqualsNonCaseSensitive(".png", ".jpeg"))
											bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
										else if (StringUtil.EqualsNonCaseSensitive(".png", ".png"))
											bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
										else
											bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
									}
								}
							}
						}
						catch { }
					}

					// A setting other than 0 or 1 writes no preview, so the model is saved with an
					// empty image path.
					db.SaveModel(blankModel, previewWritten ? savePath + "\\" + saveNameWithoutExt + ".png" : string.Empty);

					// The PNG only feeds SaveModel and is removed afterwards. A failed delete is
					// ignored so that it cannot turn a completed save into an error.
					try
					{ if (previewWritten) File.Delete(savePath + "\\" + saveNameWithoutExt + ".png"); }
					catch { }

					commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
				}
			}
			catch (Exception e)
			{
				Sylenix.Utils.LocString title = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(e.Message, new object[] { title.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
				// Clearing the name makes the method return an empty path, so Execute raises no
				// saved-event after an error shown here.
				saveName = string.Empty;
			}
			// An empty path when nothing was saved.
			return saveName;
		}
	}
}
