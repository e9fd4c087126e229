// Stand-in for Unity's Application, Debug, Input, Screen, AudioListener, Camera, Light, Renderer, Material and
// Texture (UnityEngine), plain: settings and values the game reads and writes; nothing is drawn or played.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {

	public static class Application {
		/// <summary>The setting PERSISTENT_DATA_PATH, else "unity-standin" under the user's local application data.</summary>
		public static string persistentDataPath {
			get {
				var p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-standin");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>Prints "OpenURL: url" to standard output; opens nothing.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>Writes a blank (black) PNG of the screen's size; a relative name goes under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename) {
			int w = Screen.width, h = Screen.height;
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true)) {
				var row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			Be(ihdr, 0, w); Be(ihdr, 4, h);
			ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			var path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, png.ToArray());
		}

		static void Be(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data) {
			var head = new byte[8];
			Be(head, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++) {
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			var c = new byte[4];
			Be(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	/// <summary>Messages go to standard error.</summary>
	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Input {
		/// <summary>Settable here: the typed input's "tilt" sets it.</summary>
		public static Vector3 acceleration { get; set; }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public class AudioListener : Behaviour {
		public static float volume { get; set; } = 1f;
	}

	public class Camera : Behaviour {
		public float farClipPlane = 1000f, fieldOfView = 60f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>Perspective projection: x, y in 0..1 across the view, z the distance along the view direction.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position) {
			var v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
			if (Mathf.Abs(hh) < 1e-6f) return new Vector3(0.5f, 0.5f, v.z);
			return new Vector3(v.x / (hh * aspect) * 0.5f + 0.5f, v.y / hh * 0.5f + 0.5f, v.z);
		}
	}

	public class Light : Behaviour { }

	public class Renderer : Component {
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object {
		public Material() { }
		/// <summary>Unity takes shader source here; the stand-in keeps it as the material's name.</summary>
		public Material(string contents) { name = contents; }
		public Color color { get; set; } = Color.white;
		public void SetTexture(string propertyName, Texture texture) { }
	}

	public class Texture : Object { }
}
