/* Stand-in for user32.dll's DestroyIcon, which SELDAVIKFileInfo calls to give back the icon handle
 * that SHGetFileInfo (stubs/native/shell32.c) made. Under Mono an icon handle is a GDI+ image, so
 * the icon is disposed with libgdiplus's GdipDisposeImage (libgdiplus is loaded by Mono already).
 * Returns 1, or 0 when the handle is zero or the image cannot be disposed. */
#include <dlfcn.h>
#include <stdint.h>

typedef int (*dispose_image_t)(void *image);

int32_t DestroyIcon(void *icon)
{
	void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_NOLOAD);
	dispose_image_t dispose;
	if (gdiplus == 0)
		gdiplus = dlopen("libgdiplus.so", RTLD_NOW | RTLD_NOLOAD);
	dispose = gdiplus ? (dispose_image_t)dlsym(gdiplus, "GdipDisposeImage") : 0;
	if (icon == 0 || dispose == 0 || dispose(icon) != 0)
		return 0;
	return 1;
}
