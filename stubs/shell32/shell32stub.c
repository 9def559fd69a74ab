/*
 * STAND-IN for shell32.dll's SHGetFileInfo and user32.dll's DestroyIcon, which Linux lacks.
 * Mono maps the program's DllImports of shell32.dll and user32.dll to this library (dllmap in
 * Torvomex.exe.config). It asks for no real icon: every call hands back a blank, transparent
 * 16x16 small icon, made as a libgdiplus bitmap, which is what Icon.FromHandle takes as an
 * icon handle under Mono. DestroyIcon disposes of that bitmap.
 */
#include <dlfcn.h>
#include <stddef.h>

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

#define GDIPLUS_NOT_INITIALIZED 18

typedef int (*CreateBitmapFromScan0)(int width, int height, int stride, int format,
	unsigned char *scan0, void **bitmap);
typedef struct { unsigned int version; void *callback; int noThread; int noCodecs; } StartupInput;
typedef int (*Startup)(void **token, const StartupInput *input, void *output);
typedef int (*DisposeImage)(void *image);

/* The start of SHFILEINFO: hIcon comes first */
typedef struct { void *hIcon; int iIcon; int dwAttributes; } FileInfo;

static void *OpenGdiplus(void)
{
	void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
	if (gdiplus == NULL)
		gdiplus = dlopen("libgdiplus.so", RTLD_LAZY);
	return gdiplus;
}

void *SHGetFileInfo(const void *path, unsigned int attributes, FileInfo *info,
	unsigned int size, unsigned int flags)
{
	void *gdiplus = OpenGdiplus();
	if (gdiplus == NULL || info == NULL)
		return NULL;
	CreateBitmapFromScan0 create = (CreateBitmapFromScan0)dlsym(gdiplus, "GdipCreateBitmapFromScan0");
	void *bitmap = NULL;
	if (create == NULL)
		return NULL;
	int status = create(16, 16, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
	if (status == GDIPLUS_NOT_INITIALIZED) {
		/* called before System.Drawing has started libgdiplus */
		Startup startup = (Startup)dlsym(gdiplus, "GdiplusStartup");
		StartupInput input = { 1, NULL, 0, 0 };
		void *token = NULL;
		if (startup == NULL || startup(&token, &input, NULL) != 0)
			return NULL;
		status = create(16, 16, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
	}
	if (status != 0)
		return NULL;
	info->hIcon = bitmap;
	info->iIcon = 0;
	return (void *)1;
}

int DestroyIcon(void *icon)
{
	void *gdiplus = OpenGdiplus();
	if (gdiplus == NULL || icon == NULL)
		return 0;
	DisposeImage dispose = (DisposeImage)dlsym(gdiplus, "GdipDisposeImage");
	return dispose != NULL && dispose(icon) == 0;
}
