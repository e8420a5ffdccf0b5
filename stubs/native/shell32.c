/* Stand-in for shell32.dll's SHGetFileInfo, which the programs (SELDAVIKFileInfo, the recent-files
 * list) call for a file's icon. There is no shell here: every file gets the same blank 32x32 icon.
 * Under Mono an icon handle is a GDI+ image, so the icon is a blank bitmap made by libgdiplus (which
 * Mono has loaded already), written into the SHFILEINFO's first field, hIcon. Returns 1, or 0 when no
 * bitmap can be made. */
#include <dlfcn.h>
#include <stdint.h>

typedef int (*create_bitmap_t)(int width, int height, int stride, int format, void *scan0, void **bitmap);

intptr_t SHGetFileInfo(const void *path, uint32_t attributes, void *fileInfo, uint32_t fileInfoSize, uint32_t flags)
{
	void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_NOLOAD), *bitmap = 0;
	create_bitmap_t create;
	(void)path, (void)attributes, (void)fileInfoSize, (void)flags;
	if (gdiplus == 0)
		gdiplus = dlopen("libgdiplus.so", RTLD_NOW | RTLD_NOLOAD);
	create = gdiplus ? (create_bitmap_t)dlsym(gdiplus, "GdipCreateBitmapFromScan0") : 0;
	if (create == 0 || create(32, 32, 0, 0x26200A /* 32 bpp ARGB */, 0, &bitmap) != 0 || bitmap == 0)
		return 0;
	*(void **)fileInfo = bitmap;
	return 1;
}
