/*
 * Stand-in for the ISH adapter: the radio's virtual flash memory, a device that can't be had here.
 * The build compiles it with gcc into libishadapter.so beside the assemblies. It holds only what
 * Module1 (IshController) calls.
 *
 * The flash image is ISH_BLOCKS blocks of ISH_BLOCK_SIZE bytes; erased bytes are 0xFF. Each block
 * begins with a header: the magic "ISH" and a 0 byte, then the block's ISH version (16 bits,
 * little-endian).
 *
 * Return codes:
 *   0  success
 *   1  the adapter is not open
 *   2  an address or range outside the image
 *   3  the block holds no ISH header
 */
#include <stdbool.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ISH_BLOCK_SIZE 0x10000u
#define ISH_BLOCKS 16u
#define ISH_DEFAULT_VERSION 1u

#define ISH_OK 0
#define ISH_NOT_OPEN 1
#define ISH_OUT_OF_RANGE 2
#define ISH_NO_HEADER 3

static const uint8_t magic[4] = { 'I', 'S', 'H', 0 };

/* The adapter lives in memory that its caller allocates: Module1's std.IshAdapter has its size. */
typedef struct
{
    uint8_t *image;
    uint64_t size;
} IshAdapter;

/* The native string that Module1's std.StdStringBuffer stands for: its text comes first. */
typedef struct
{
    char *text;
} StdStringBuffer;

IshAdapter *OpenIshAdapter(IshAdapter *adapter)
{
    adapter->image = malloc(ISH_BLOCK_SIZE * ISH_BLOCKS);
    adapter->size = adapter->image ? ISH_BLOCK_SIZE * ISH_BLOCKS : 0;
    if (adapter->image)
        memset(adapter->image, 0xFF, adapter->size);
    return adapter;
}

bool TerminateIsh(IshAdapter *adapter)
{
    free(adapter->image);
    adapter->image = NULL;
    adapter->size = 0;
    return true;
}

static uint16_t check(const IshAdapter *adapter, uint64_t start, uint64_t end)
{
    if (!adapter->image)
        return ISH_NOT_OPEN;
    return (start <= end && end <= adapter->size) ? ISH_OK : ISH_OUT_OF_RANGE;
}

/* The block that holds the address, or NULL with the code in rc. */
static uint8_t *block_of(const IshAdapter *adapter, uint32_t address, uint16_t *rc)
{
    *rc = check(adapter, address, (uint64_t)address + 1);
    return (*rc == ISH_OK) ? adapter->image + address - address % ISH_BLOCK_SIZE : NULL;
}

static void write_header(uint8_t *block, uint16_t version)
{
    memcpy(block, magic, sizeof magic);
    block[4] = (uint8_t)version;
    block[5] = (uint8_t)(version >> 8);
}

uint16_t ReadVirtualMemoryBlock(IshAdapter *adapter, uint32_t start, uint32_t end, uint8_t *output)
{
    uint16_t rc = check(adapter, start, end);
    if (rc == ISH_OK)
        memcpy(output, adapter->image + start, end - start);
    return rc;
}

uint16_t EraseVirtualMemoryBlock(IshAdapter *adapter, uint32_t start, uint32_t end)
{
    uint16_t rc = check(adapter, start, end);
    if (rc == ISH_OK)
        memset(adapter->image + start, 0xFF, end - start);
    return rc;
}

uint16_t EraseCodeplug(IshAdapter *adapter)
{
    return EraseVirtualMemoryBlock(adapter, 0, (uint32_t)adapter->size);
}

uint16_t InitIshHeaders(IshAdapter *adapter)
{
    uint64_t block;
    if (!adapter->image)
        return ISH_NOT_OPEN;
    for (block = 0; block < adapter->size; block += ISH_BLOCK_SIZE)
        write_header(adapter->image + block, ISH_DEFAULT_VERSION);
    return ISH_OK;
}

uint16_t SetIshVersion(IshAdapter *adapter, uint32_t address, uint16_t version)
{
    uint16_t rc;
    uint8_t *block = block_of(adapter, address, &rc);
    if (block)
        write_header(block, version);
    return rc;
}

uint16_t GetIshVersion(IshAdapter *adapter, uint32_t address, uint16_t *version)
{
    uint16_t rc;
    uint8_t *block = block_of(adapter, address, &rc);
    if (!block)
        return rc;
    if (memcmp(block, magic, sizeof magic) != 0)
        return ISH_NO_HEADER;
    *version = (uint16_t)(block[4] | block[5] << 8);
    return ISH_OK;
}

void FreeString(StdStringBuffer *text)
{
    free(text->text);
    text->text = NULL;
}
