/*
 * Saves and restores one options object per type T as XML. The file lives in a per-user
 * application-data subfolder named after the product.
 */
using System;
using System.IO;
using System.Xml.Serialization;

internal sealed class LastOptionsStorage<T> {
	private static string storageExtension;
	private static string storageFile;

	private static readonly string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductConstants.ProductName);

	static LastOptionsStorage() {
		storageExtension = ".xml";
		// Static fields exist per closed generic type, so LastOptionsStorage<SearchImsOptions>
		// uses SearchImsOptions.xml.
		storageFile = Path.Combine(folder, typeof(T).Name + storageExtension);
	}

	public static T Load() {
		try {
			using(FileStream stream = File.OpenRead(storageFile)) {
				return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
			}
		}
		catch(Exception e) when(e is IOException || e is InvalidOperationException) {
			return default(T);
		}
	}

	public static void Save(T options) {
		Directory.CreateDirectory(folder);
		using(FileStream stream = File.Create(storageFile)) {
			new XmlSerializer(typeof(T)).Serialize(stream, options);
		}
	}
}
