/*
 * Records one window region, with optional speaker loopback and microphone audio, and merges it
 * all into one output file through ffmpeg. StartRecording starts, on a background thread, an
 * ffmpeg screen capture into a temporary FLV file, plus NAudio captures that write temporary WAV
 * files. StopRecording sends "q" to that ffmpeg process. Its exit runs ffmpegProcess_Exited, which
 * stops the audio, runs a second ffmpeg to mux the temporary files into fileName, reports progress
 * from its output, and deletes the temporary files. Subclasses are told about each stage through
 * RecordingStarted, Progress and RecordingStopped, and the fields hold the state of one recording
 * at a time.
 */
using System;
using System.Diagnostics;
using System.Threading;
using NAudio.Wave;
using System.IO;
using NAudio.CoreAudioApi;

namespace ClientSideRecorder
{
	public abstract class Recorder
	{
		readonly string ffmpegPath;
		readonly string applicationDirectory;
		readonly string dataDirectory;
		Process ffmpegProcess;
		StreamWriter logWriter;
		

		int width, height, top, left;

		public bool muteMicrophone = false;

		/// <summary>
		/// True only while the capture process exists and has not exited, because the exit handler
		/// sets it back to null.
		/// </summary>
		public bool IsRecording
		{
			get { return ffmpegProcess != null && !ffmpegProcess.HasExited; }
		}
		string fileName;

		public byte fps = 15;

		WasapiLoopbackCapture loopback;
		WaveFileWriter loopbackWriter;

		WaveFileWriter waveInWriter;
		WaveInEvent waveIn;

		public bool recordMicrophone = true;

		public enum RecordFormats : int
		{
			mp4, flv, wmv, mkv, avi, mov, wav, wma,
		}

		public Recorder(string applicationDirectory, string dataDirectory)
		{
			ffmpegPath = applicationDirectory + "ffmpeg.exe";
			this.applicationDirectory = applicationDirectory;
			this.dataDirectory = dataDirectory;
		}

		/// <summary>
		/// Returns the first device index whose product name is a substring of the given string, so
		/// a longer descriptive ID still matches; if nothing matches it falls back to device 0.
		/// </summary>
		public int GetMicrophoneDeviceNumber(string microphone)
		{
			for (int i = 0; i < WaveIn.DeviceCount; i++)
			{
				WaveInCapabilities capabilities = WaveIn.GetCapabilities(i);
				if(microphone.Contains(capabilities.ProductName))
				{
					return i;
				}
			}
			return 0;
		}


		public void StartRecording(string fileName, string windowTitle, int width, int height, int top, int left, string microphoneID, string speakerID)
		{

			this.width = width;
			this.height = height;
			this.top = top;
			this.left = left;

			bool MicEnable = string.IsNullOrEmpty(microphoneID) ? false : true;
			// The speaker ID only switches loopback on or off, and the loopback below always uses
			// the default loopback capture device.
			bool SpeakerEnable = string.IsNullOrEmpty(speakerID) ? false : true;
			this.fileName = fileName;

			// Process start and device setup run off the caller's thread, and RecordingStarted
			// signals when everything is running.
			Thread recordThread = new Thread(() =>
			{
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.CreateNoWindow = true;
				processStartInfo.UseShellExecute = false;
				processStartInfo.RedirectStandardOutput = true;
				processStartInfo.RedirectStandardError = true;
				processStartInfo.RedirectStandardInput = true;

				processStartInfo.FileName = ffmpegPath;

                // gdigrab grabs the window by title without the cursor and crops it to
                // width:height at offset left:top. For example 800, 600, 10, 20 gives
                // crop=800:600:10:20. The video is encoded lossless (crf 0) into the temporary
                // FLV, and -y overwrites any earlier one.
                processStartInfo.Arguments = "-y -f gdigrab -draw_mouse 0 -framerate " + fps + " -i title=\"" + EscapeArgument(windowTitle) + "\" -vf crop=" + width + ":" + height + ":" + left + ":" + top + " -vcodec libx264 -crf 0 -preset ultrafast  \"" + dataDirectory + "tempCapture.flv\" ";

				// The log is truncated for each recording, and its first line is the capture
				// command.
				logWriter = new StreamWriter(dataDirectory + "ffmpegLog.log", false);
				logWriter.WriteLine(processStartInfo.Arguments);
				ffmpegProcess = new Process();
				ffmpegProcess.StartInfo = processStartInfo;
				ffmpegProcess.EnableRaisingEvents = true;
				// Standard output and standard error share one handler and arrive on separate
				// threads, which is why that handler locks logWriter.
				ffmpegProcess.ErrorDataReceived += ffmpegProcess_OutputDataReceived;
				ffmpegProcess.OutputDataReceived += ffmpegProcess_OutputDataReceived;
				ffmpegProcess.Exited += ffmpegProcess_Exited;
				
				ffmpegProcess.Start();
				ffmpegProcess.BeginOutputReadLine();
				ffmpegProcess.BeginErrorReadLine();
				if (SpeakerEnable)
				{
					string fileLoopback = dataDirectory + "tempLoopback.wav";
					MMDevice defaultDevice = WasapiLoopbackCapture.GetDefaultLoopbackCaptureDevice();
					loopback = new WasapiLoopbackCapture(defaultDevice);
					loopback.DataAvailable += loopback_DataAvailable;
					loopbackWriter = new WaveFileWriter(fileLoopback, loopback.WaveFormat);
				}
				// The microphone needs both the public flag and a non-empty ID.
				if (recordMicrophone && MicEnable)
				{
					string fileWaveIn = dataDirectory + "tempWaveIn.wav";

					int deviceNumber = GetMicrophoneDeviceNumber(microphoneID);
					waveIn = new WaveInEvent();
					waveIn.DeviceNumber = deviceNumber;
					waveIn.WaveFormat = new WaveFormat(44100, 1);
					waveIn.DataAvailable += waveIn_DataAvailable;
					waveInWriter = new WaveFileWriter(fileWaveIn, waveIn.WaveFormat);

					try
					{
						waveIn.StartRecording();
					}
					catch (Exception)
					{
						// If the microphone cannot start, Exited is detached so the handler runs
						// only once. ffmpeg is then stopped, and the same teardown and merge run
						// synchronously, so RecordingStarted is never raised.
						ffmpegProcess.Exited -= ffmpegProcess_Exited;
						ffmpegProcess.StandardInput.Write("q");
						ffmpegProcess.WaitForExit();
						ffmpegProcess_Exited(null, null);
						return;
					}
				}
				// Loopback starts only after the microphone has started, so a microphone failure
				// leaves it unstarted.
				if (SpeakerEnable) { loopback.StartRecording(); }
				RecordingStarted();

			});
			recordThread.Start();
		}
		void waveIn_DataAvailable(object sender, WaveInEventArgs e)
		{
			// Muting writes silence instead of skipping buffers, so the WAV keeps its length and
			// stays aligned with the video.
			if (muteMicrophone)
				Array.Clear(e.Buffer, 0, e.BytesRecorded);
			waveInWriter.Write(e.Buffer, 0, e.BytesRecorded);
			waveInWriter.Flush();
		}
		void loopback_DataAvailable(object sender, WaveInEventArgs e)
		{
			loopbackWriter.Write(e.Buffer, 0, e.BytesRecorded);
			loopbackWriter.Flush();
		}
		void ffmpegProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			lock (logWriter)
			{
				logWriter.WriteLine(e.Data);
			}
		}
		int RecordDuration;
		void ffmpegProcess_Exited(object sender, EventArgs e)
		{
			try
			{
				ffmpegProcess.Dispose();
				// Clearing the field makes IsRecording false and turns StopRecording into a no-op.
				ffmpegProcess = null;
				if (loopback != null) loopback.StopRecording();

				string temp = "";
				if (recordMicrophone && waveIn != null)
				{
					waveIn.StopRecording();
					temp = "waveIn size is " + (waveInWriter.Length / 1024f / 1024f) + " MBs";
					waveInWriter.Close();
					waveInWriter.Dispose();
					waveIn.Dispose();
				}
				if (loopback != null)
				{
					temp += "\nloopback size is " + (loopbackWriter.Length / 1024f / 1024f) + " MBs";
					loopbackWriter.Close();
					loopbackWriter.Dispose();
					loopback.Dispose();
				}


                // Inputs are added in this order: loopback, then microphone, then video. With both
                // audio files, amix mixes inputs 0 and 1.
                string Arguments = "-y -r " + fps + " ";
				bool hasLoopback = loopback != null;

				if (loopback != null)
				{
					Arguments += "-i \"" + dataDirectory + "tempLoopback.wav\" ";
					loopback = null;
				}
				if (recordMicrophone && waveIn != null)
				{
					Arguments += "-i \"" + dataDirectory + "tempWaveIn.wav\" ";
					// amix runs only when both the microphone and the loopback are included. With
					// duration=first, the mixed length follows the first audio input, the loopback file.
					if (hasLoopback)
						Arguments += "-filter_complex amix=inputs=2:duration=first ";
					waveIn = null;
				}

				
				Arguments += "-i \"" + dataDirectory + "tempCapture.flv\"  \"" + EscapeArgument(fileName) + "\"";

				logWriter.WriteLine(Arguments);
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.CreateNoWindow = true;
				processStartInfo.UseShellExecute = false;
				processStartInfo.RedirectStandardOutput = true;
				processStartInfo.RedirectStandardError = true;
				processStartInfo.RedirectStandardInput = true;
				processStartInfo.FileName = ffmpegPath;
				processStartInfo.Arguments = Arguments;
				using (Process process = new Process())
				{
					process.StartInfo = processStartInfo;
					process.EnableRaisingEvents = true;
					process.ErrorDataReceived += ffmpegProcess2_OutputDataReceived;
					process.OutputDataReceived += ffmpegProcess2_OutputDataReceived;
					process.Start();
					process.BeginOutputReadLine();
					process.BeginErrorReadLine();
					// This blocks until the merge ends, while Progress is raised from the output
					// handler.
					process.WaitForExit();
				}

				// File.Delete does not throw for a missing file, so temporary files that were
				// never created are harmless here.
				File.Delete(dataDirectory + "tempCapture.flv");
				File.Delete(dataDirectory + "tempLoopback.wav");
				File.Delete(dataDirectory + "tempWaveIn.wav");
				logWriter.Close();
				logWriter = null;
			}
			catch (Exception ex)
			{
				logWriter.WriteLine(ex.ToString());
			}
			finally
			{
				// Subscribers always get RecordingStopped, and the log is closed here when an
				// exception skipped the earlier close.
				RecordingStopped();
				if (logWriter != null)
				{
					logWriter.Close();
					logWriter = null;
				}

			}
		}

		private void ffmpegProcess2_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			try
			{
				// Lines can still arrive after the log has been closed and set to null.
				if (logWriter == null || string.IsNullOrEmpty(e.Data)) return;
				logWriter.WriteLine(e.Data);
				// The last "Duration" line wins, and that is the video input's. For example "
				// Duration: 00:01:05.30, start..." gives RecordDuration 65.
				if (e.Data.StartsWith("  Duration: "))
				{
					int i = ("  Duration: ").Length;
					int finish = e.Data.IndexOf(',', i);
					TimeSpan duration = TimeSpan.Parse(e.Data.Substring(i, finish - i));
					RecordDuration = (int)duration.TotalSeconds;
				}
				else if (e.Data.StartsWith("frame="))
				{
					// A progress line such as "frame=... time=00:00:13.00 bitrate=..." gives 13 *
					// 100 / 65 = 20 percent. A parse failure or a zero RecordDuration throws, and
					// the empty catch drops that line.
					int i = e.Data.IndexOf("time=") + ("time=").Length;
					int finish = e.Data.IndexOf(' ', i);
					TimeSpan duration = TimeSpan.Parse(e.Data.Substring(i, finish - i));
					int progress = ((int)duration.TotalSeconds) * 100 / RecordDuration;
					Progress(progress);
				}
			}
			catch { }
		}
		protected abstract void Progress(int percent);
		protected abstract void RecordingStopped();
		protected abstract void RecordingStarted();

		public void StopRecording()
		{
			if (IsRecording)
			{
				// "q" on standard input makes ffmpeg finish and close the file before it exits,
				// and that exit starts the merge.
				ffmpegProcess.StandardInput.Write("q");
			}
		}

		static string EscapeArgument(string value)
		{
			// Backslash-escapes double quotes so the value can sit inside a quoted ffmpeg
			// argument.
			return value == null ? null : value.Replace("\"", "\\\"");
		}
	}
}
