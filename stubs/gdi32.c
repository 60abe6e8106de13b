/* Stand-in for the Windows Gdi32.dll: the three calls Editor.Drawing.Gdi makes (SelectObject,
 * GetTextMetrics, DeleteObject), built as libGdi32.so. Under Mono, Graphics.GetHdc() hands over
 * the GDI+ graphics and Font.ToHfont() the GDI+ font, so the metrics are read from libgdiplus. */
#include <math.h>
#include <stdint.h>
#include <string.h>

typedef void *GpGraphics;
typedef void *GpFont;
typedef void *GpFontFamily;

extern int GdipGetFontSize(GpFont font, float *size);
extern int GdipGetFontUnit(GpFont font, int *unit);
extern int GdipGetFontStyle(GpFont font, int *style);
extern int GdipGetFamily(GpFont font, GpFontFamily *family);
extern int GdipGetEmHeight(GpFontFamily family, int style, uint16_t *emHeight);
extern int GdipGetCellAscent(GpFontFamily family, int style, uint16_t *ascent);
extern int GdipGetCellDescent(GpFontFamily family, int style, uint16_t *descent);
extern int GdipGetDpiY(GpGraphics graphics, float *dpi);
extern int GdipDeleteFontFamily(GpFontFamily family);

/* Same layout as Editor.Drawing.TextMetrics (the wide TEXTMETRIC). */
typedef struct {
    int32_t tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading;
    int32_t tmAveCharWidth, tmMaxCharWidth, tmWeight, tmOverhang;
    int32_t tmDigitizedAspectX, tmDigitizedAspectY;
    uint16_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar;
    uint8_t tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
} TextMetrics;

/* The font selected into each device context; a view uses few of them at a time. */
#define SLOTS 64
static void *slotDc[SLOTS];
static void *slotFont[SLOTS];

void *SelectObject(void *hdc, void *object)
{
    int i, free = -1;
    void *old;

    for (i = 0; i < SLOTS; i++) {
        if (slotDc[i] == hdc) {
            old = slotFont[i];
            slotFont[i] = object;
            if (object == NULL)
                slotDc[i] = NULL;
            return old;
        }
        if (slotDc[i] == NULL && free < 0)
            free = i;
    }
    if (free >= 0 && object != NULL) {
        slotDc[free] = hdc;
        slotFont[free] = object;
    }
    return NULL;
}

/* Converts a size in a GDI+ unit to pixels at the given resolution. */
static float ToPixels(float size, int unit, float dpi)
{
    switch (unit) {
    case 3: return size * dpi / 72.0f;   /* point */
    case 4: return size * dpi;           /* inch */
    case 5: return size * dpi / 300.0f;  /* document */
    case 6: return size * dpi / 25.4f;   /* millimeter */
    default: return size;                /* world, display, pixel */
    }
}

int GetTextMetrics(void *hdc, TextMetrics *metrics)
{
    int i, unit = 2, style = 0;
    float size = 0, dpi = 96;
    uint16_t em = 0, ascent = 0, descent = 0;
    GpFont font = NULL;
    GpFontFamily family = NULL;

    memset(metrics, 0, sizeof(*metrics));
    for (i = 0; i < SLOTS; i++)
        if (slotDc[i] == hdc)
            font = slotFont[i];
    if (font == NULL)
        return 0;

    if (GdipGetFontSize(font, &size) != 0 || GdipGetFontUnit(font, &unit) != 0 ||
        GdipGetFontStyle(font, &style) != 0 || GdipGetFamily(font, &family) != 0)
        return 0;
    GdipGetDpiY(hdc, &dpi);
    GdipGetEmHeight(family, style, &em);
    GdipGetCellAscent(family, style, &ascent);
    GdipGetCellDescent(family, style, &descent);
    GdipDeleteFontFamily(family);
    if (em == 0)
        return 0;

    size = ToPixels(size, unit, dpi);
    metrics->tmAscent = (int32_t) ceilf(size * ascent / em);
    metrics->tmDescent = (int32_t) ceilf(size * descent / em);
    metrics->tmHeight = metrics->tmAscent + metrics->tmDescent;
    metrics->tmInternalLeading = metrics->tmHeight - (int32_t) ceilf(size);
    if (metrics->tmInternalLeading < 0)
        metrics->tmInternalLeading = 0;
    metrics->tmWeight = (style & 1) ? 700 : 400;
    metrics->tmItalic = (style & 2) ? 1 : 0;
    metrics->tmUnderlined = (style & 4) ? 1 : 0;
    metrics->tmStruckOut = (style & 8) ? 1 : 0;
    return 1;
}

/* The font belongs to its Font object, which frees it; nothing is freed here. */
int DeleteObject(void *object)
{
    return object != NULL;
}
