/* Stand-in for the image-list drag functions of the Windows common controls library comctl32.dll
 * (ImageList_BeginDrag, ImageList_DragEnter, ImageList_DragMove, ImageList_DragLeave,
 * ImageList_EndDrag), which the suite calls through SELDAVIK.Modules.DragDropAPI. There is no
 * comctl32 under Mono; this library keeps the drag state the calls describe (image, hot spot,
 * window, position, shown or not) and draws nothing, so the calls return as the real ones do:
 * TRUE when the call fits the state, FALSE otherwise (no image list, no drag in progress). */
#include <stdint.h>

typedef int BOOL;

static struct
{
	void *imageList;
	int index;
	int hotX, hotY;
	void *window;
	int x, y;
	int dragging;
	int shown;
} s_Drag;

BOOL ImageList_BeginDrag(void *himlTrack, int iTrack, int dxHotspot, int dyHotspot)
{
	if (himlTrack == 0 || iTrack < 0)
		return 0;
	s_Drag.imageList = himlTrack;
	s_Drag.index = iTrack;
	s_Drag.hotX = dxHotspot;
	s_Drag.hotY = dyHotspot;
	s_Drag.window = 0;
	s_Drag.shown = 0;
	s_Drag.dragging = 1;
	return 1;
}

void ImageList_EndDrag(void)
{
	s_Drag.dragging = 0;
	s_Drag.shown = 0;
	s_Drag.imageList = 0;
	s_Drag.window = 0;
}

BOOL ImageList_DragEnter(void *hwndLock, int x, int y)
{
	if (!s_Drag.dragging)
		return 0;
	s_Drag.window = hwndLock;
	s_Drag.x = x;
	s_Drag.y = y;
	s_Drag.shown = 1;
	return 1;
}

BOOL ImageList_DragMove(int x, int y)
{
	if (!s_Drag.dragging)
		return 0;
	s_Drag.x = x;
	s_Drag.y = y;
	return 1;
}

BOOL ImageList_DragLeave(void *hwndLock)
{
	if (!s_Drag.dragging || (s_Drag.window != 0 && hwndLock != s_Drag.window))
		return 0;
	s_Drag.shown = 0;
	return 1;
}
