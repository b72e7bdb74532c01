/*
 * Runs one batch of photo files through an image processor and routes each outcome. Execute copies
 * each file it reaches into a fresh temporary folder and processes the copy. For Success or
 * AlreadyCorrect, it renames the copy, sets its resolution, raises post-processing and offers it
 * to the target. Face-not-found and other rejected results send the source to an optional
 * unprocessed folder, while a timeout or detection failure stops the batch. Events report progress
 * and errors, let handlers stop the batch after a file error, and decide overwrites; files never
 * reached are added to CanceledCount at the end.
 */
using System;
using System.Drawing;
using System.IO;

using ImageProcessorModule;

using Mars.Common.Logging;
using Mars.Common.Tools;
using Mars.inPhoto.Core.Properties;
using Mars.inPhoto.Core.Processing;
using Mars.inPhoto.Core.Processing.Exif;

namespace Mars.inPhoto.PhotoProcessor
{
	public class Worker
	{
		readonly IImageProcessor imageProcessor;
		readonly IImageFormatConverter converter;
		readonly IFileSystemService fileSystem;
		readonly Parameters parameters;

		/// <summary>
		/// Reset at the start of Execute; at the end, their sum is compared with the file count.
		/// </summary>
		public int SuccessCount { get; private set; }
		public int CanceledCount { get; private set; }
		public int FaceNotFoundCount { get; private set; }

		public System.Reactive.Concurrency.IScheduler UIScheduler { get; set; }

		public event EventHandler<EventArgs<int>> FileProcessing = (s, e) => { };
		public event EventHandler<EventArgs<int>> FileProcessed = (s, e) => { };
		public event EventHandler<FileEventArgs> FilePostProcess = (s, e) => { };
		public event EventHandler<FileErrorEventArgs> FileError = (s, e) => { };
		public event EventHandler<EventArgs<string>> ProcessingError = (s, e) => { };
		public event EventHandler<EventArgs<CaptureResult>> Completed = (s, e) => { };
		/// <summary>
		/// Handlers set ShouldOverwrite; it starts false, so with no handler an existing file is
		/// left in place.
		/// </summary>
		public event EventHandler<FileOverwriteEventArgs> QueryFileOverwrite = (s, e) => { };

		public class Parameters
		{
			public string[] Files { get; private set; }
			public IFileTarget Target { get; private set; }
			public bool MoveUnprocessed { get; private set; }
			public string UnprocessedDestination { get; private set; }
			/// <summary>
			/// When set, originals are deleted through the file system service after being copied
			/// to the unprocessed folder or to a backup.
			/// </summary>
			public bool RemoveSource { get; private set; }
			public bool RemoveToRecycle { get; private set; }

			public Parameters(string[] files,
												IFileTarget target,
												bool moveUnprocessed,
												string unprocessedDestination,
												bool removeSource,
												bool removeToRecycle)
			{
				Files = files;
				Target = target;
				MoveUnprocessed = moveUnprocessed;
				UnprocessedDestination = unprocessedDestination;
				RemoveSource = removeSource;
				RemoveToRecycle = removeToRecycle;
			}
		}
		public class FileEventArgs : System.EventArgs
		{
			public string FileName { get; set; }
		}

		public class FileErrorEventArgs : FileEventArgs
		{
			public string Error { get; set; }
			/// <summary>
			/// A handler sets this true to end the batch with CANCELED; it starts false.
			/// </summary>
			public bool Cancel { get; set; }
		}

		public Worker(Parameters parameters, IImageProcessor imageProcessor, IImageFormatConverter converter, IFileSystemService fileSystem)
		{
			this.parameters = parameters;
			this.imageProcessor = imageProcessor;
			this.converter = converter;
			this.fileSystem = fileSystem;
		}

		public void Execute()
		{
			// Starts as SUCCESS, so an empty file list completes successfully, and a file error
			// left uncanceled keeps the previous file's result.
			CaptureResult result = CaptureResult.SUCCESS;

			SuccessCount = 0;
			FaceNotFoundCount = 0;
			CanceledCount = 0;

			try
			{
				// A new randomly named folder under the temp path holds the working copies for
				// this run.
				string tempdir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				Directory.CreateDirectory(tempdir);
				// Counts from 1: FileProcessing gets the current file's position, while
				// FileProcessed gets the value after the increment, e.g. 2 once the first file is
				// done.
				int sourceFilesCounter = 1;

				foreach (string file in parameters.Files)
				{
					Console.Out.WriteLine("Processing file: {0}", file);
					Log.InfoFormat("Processing file: {0}", file);

					OnFileProcessing(sourceFilesCounter);

					try
					{
						string tempFile = CopyFileToTempDir(tempdir, file);
						FileProcessingContext context = new FileProcessingContext(file, tempFile);

						result = ProcessFile(context);
					}
					catch (Exception ex)
					{
						// If a handler cancels, the batch stops; otherwise the loop goes on, and
						// the uncounted failed file is later added to CanceledCount.
						if (OnFileError(file, ex))
						{
							result = CaptureResult.CANCELED;
						}
					}

					// Any result that IsSuccessful rejects ends the batch, and the remaining files
					// are counted as canceled by CountUnprocessedFiles.
					if (!result.IsSuccessful())
					{
						break;
					}

					++sourceFilesCounter;
					OnFileProcessed(sourceFilesCounter);
				}

				Directory.Delete(tempdir, recursive: true);
			}
			catch (Exception ex)
			{
				OnProcessingError(ex);
			}

			CountUnprocessedFiles();

			OnCompleted(result);
		}

		/// <summary>
		/// Only when the setting is on, writes the configured resolution both into the EXIF data
		/// and onto the bitmap itself.
		/// </summary>
		static void SetImageResolution(Bitmap image)
		{
			if (Settings.Default.SetImageResolution)
			{
				ExifHelper.SetImageResolution(image, Settings.Default.ImageResolution);

				image.SetResolution(Settings.Default.ImageResolution, Settings.Default.ImageResolution);
			}
		}

		/// <summary>
		/// Returns SUCCESS unless detection timed out or failed, so face-not-found and other
		/// rejected files let the batch continue.
		/// </summary>
		CaptureResult ProcessFile(FileProcessingContext context)
		{
			CaptureResult captureResult = CaptureResult.SUCCESS;
			ImageProcessorResult result = ProcessImage(context);

			// Both Success and AlreadyCorrect go through rename, resolution, post-processing and
			// delivery, in that order.
			if (ShouldProceedWithResult(result))
			{
				// rename
				context.Apply(new RenamingFileAction(converter.Convert));

				// do in-place operations
				context.ApplyInplace(new BitmapAction(SetImageResolution));

				// do other post-process work
				OnPostProcess(context);

				// send to destination
				ProceedWithProcessedFile(context, result);
			}
			else
			{
				switch (result)
				{
					// Moved aside when enabled and counted in FaceNotFoundCount; the batch
					// continues.
					case ImageProcessorResult.FaceNotFound:
						MoveUnprocessedFile(context.SourceFile);
						UpdateCounters(result);
						break;
					// Not counted here; stopping the batch leaves this file to
					// CountUnprocessedFiles.
					case ImageProcessorResult.DetectionTimedOut:
						captureResult = CaptureResult.CANCELED;
						break;
					case ImageProcessorResult.CouldNotDetect:
						captureResult = CaptureResult.DETECTION_ERROR;
						break;
					// Any other result is moved aside when enabled and counted as canceled, and
					// the batch continues.
					default:
						MoveUnprocessedFile(context.SourceFile);
						++CanceledCount;
						break;
				}

				// remove temporary file
				File.Delete(context.WorkingFile);
			}

			return captureResult;
		}

		/// <summary>
		/// Overwrites an earlier copy of the same name and clears ReadOnly, so the copy can later
		/// be changed and deleted.
		/// </summary>
		static string CopyFileToTempDir(string tempDir, string sourceFile)
		{
			string workingFile = IOUtils.CombinePath(tempDir, Path.GetFileName(sourceFile));

			var fileinfo = new FileInfo(sourceFile);
			var copyinfo = fileinfo.CopyTo(workingFile, true);
			copyinfo.Attributes &= ~FileAttributes.ReadOnly;

			return workingFile;
		}

		void MoveUnprocessedFile(string sourceFile)
		{
			if (!parameters.MoveUnprocessed)
			{
				return;
			}

			string destFile = IOUtils.CombinePath(parameters.UnprocessedDestination, Path.GetFileName(sourceFile));

			// When the target exists, it is replaced only after overwrite is confirmed and the copy
			// is in place beside it; when overwrite is declined the file is left where it is.
			if (File.Exists(destFile) && ShouldOverwriteFile(destFile))
			{
				string copyFile = IOUtils.CombinePath(parameters.UnprocessedDestination, Path.GetRandomFileName());
				MoveFile(sourceFile, copyFile);
				DeleteFile(destFile);
				File.Move(copyFile, destFile);
			}
			else if (!File.Exists(destFile))
			{
				MoveFile(sourceFile, destFile);
			}
		}

		/// <summary>
		/// Copies without overwrite, so an existing destFile throws; unless RemoveSource is set,
		/// this is a plain copy.
		/// </summary>
		void MoveFile(string sourceFile, string destFile)
		{
			File.Copy(sourceFile, destFile);

			if (parameters.RemoveSource)
			{
				DeleteFile(sourceFile);
			}
		}

		void ProceedWithProcessedFile(FileProcessingContext context, ImageProcessorResult result)
		{
			// send to destination
			if (SendToTarget(context))
			{
				UpdateCounters(result);
			}
			else
			{
				// remove temporary file
				File.Delete(context.WorkingFile);

				++CanceledCount;
				// When RemoveSource is on, SendToTarget has put the source back before this call.
				MoveUnprocessedFile(context.SourceFile);
			}

		}

		ImageProcessorResult ProcessImage(FileProcessingContext context)
		{
			return imageProcessor.Process(context);
		}

		static bool ShouldProceedWithResult(ImageProcessorResult result)
		{
			return result == ImageProcessorResult.Success ||
						 result == ImageProcessorResult.AlreadyCorrect;
		}

		void OnFileProcessing(int fileCount)
		{
			FileProcessing(this, new EventArgs<int>() { Data = fileCount });
		}

		void OnFileProcessed(int fileCount)
		{
			FileProcessed(this, new EventArgs<int>() { Data = fileCount });
		}

		/// <summary>
		/// Logs the full exception, passes only its message to handlers, and returns the Cancel
		/// value they leave.
		/// </summary>
		bool OnFileError(string fileName, Exception exception)
		{
			string message = string.Format("File error: {0}", exception);
			Log.Error(message);

			var eventArgs = new FileErrorEventArgs() { FileName = fileName, Error = exception.Message, Cancel = false };
			FileError(this, eventArgs);

			return eventArgs.Cancel;
		}

		void OnProcessingError(Exception exception)
		{
			string message = string.Format("Processing error: {0}", exception);
			Log.Error(message);

			ProcessingError(this, new EventArgs<string>() { Data = exception.Message });
		}

		void OnCompleted(CaptureResult result)
		{
			Completed(this, new EventArgs<CaptureResult>() { Data = result });
		}

		bool ShouldOverwriteFile(string destFile)
		{
			var eventArgs = new FileOverwriteEventArgs() { FileName = destFile, ShouldOverwrite = false };
			QueryFileOverwrite(this, eventArgs);

			return eventArgs.ShouldOverwrite;
		}

		void OnPostProcess(FileProcessingContext context)
		{
			// Handlers get the context's WorkingFile, read after the rename and resolution steps
			// have run.
			FilePostProcess(this, new FileEventArgs() { FileName = context.WorkingFile });
		}

		bool SendToTarget(FileProcessingContext context)
		{
			// send to destination; a removed source is copied aside first and put back when the
			// target does not take the file
			string removedSource = context.WorkingFile + ".source";
			bool accepted = false;

			if (parameters.RemoveSource)
			{
				File.Copy(context.SourceFile, removedSource, true);
				DeleteFile(context.SourceFile);
			}

			try
			{
				// An exception from Accept still runs the finally block, so the source is restored
				// before the exception reaches Execute.
				accepted = parameters.Target.Accept(context.WorkingFile, context.SourceFile);
			}
			finally
			{
				if (parameters.RemoveSource && !accepted)
				{
					File.Copy(removedSource, context.SourceFile, true);
				}

				// Runs whether or not Accept succeeded; File.Delete ignores a missing file, so
				// this is harmless when no backup was made.
				File.Delete(removedSource);
			}

			return accepted;
		}
		
		void DeleteFile(string path)
		{
			fileSystem.DeleteFile(path);
		}

		/// <summary>
		/// AlreadyCorrect and every result other than FaceNotFound count as successes.
		/// </summary>
		void UpdateCounters(ImageProcessorResult result)
		{
			switch (result)
			{
				case ImageProcessorResult.FaceNotFound:
					++FaceNotFoundCount;
					break;
				case ImageProcessorResult.AlreadyCorrect:
					++SuccessCount;
					break;
				default:
					++SuccessCount;
					break;
			}
		}

		/// <summary>
		/// Example: 10 files stopped after 6 successes and 1 face-not-found adds 3 to
		/// CanceledCount; a full run adds nothing.
		/// </summary>
		void CountUnprocessedFiles()
		{
			int totalProcessed = SuccessCount + CanceledCount + FaceNotFoundCount;

			if (totalProcessed < parameters.Files.Length)
			{
				CanceledCount += parameters.Files.Length - totalProcessed;
			}
		}
	}
}
