/* Stand-in for a J2534 v04.04 PassThru device with a plain UDS ECU behind it.
   Not real hardware: every ISO15765 request written is answered at once and the
   answer is queued for PassThruReadMsgs under the flow-control filter's pattern ID,
   after the device's TxDone indication and, for more than 7 bytes, its first-frame one. */
#include <pthread.h>
#include <stdint.h>
#include <string.h>

#define STATUS_NOERROR 0x00
#define ERR_NULL_PARAMETER 0x04
#define ERR_BUFFER_EMPTY 0x10
#define ISO15765 6
#define FLOW_CONTROL_FILTER 3
#define START_OF_MESSAGE 0x02
#define TX_INDICATION 0x08
#define QUEUE_LEN 16
#define MAX_DIDS 8
#define MAX_DID_DATA 128
#define MAX_ANSWER (3 + MAX_DID_DATA)

typedef struct {
    uint32_t ProtocolID, RxStatus, TxFlags, Timestamp, DataSize, ExtraDataIndex;
    unsigned char Data[4128];
} PASSTHRU_MSG;

typedef struct { unsigned char data[MAX_ANSWER]; uint32_t len, status; unsigned char id[4]; } Answer;
typedef struct { unsigned char id[2]; unsigned char data[MAX_DID_DATA]; uint32_t len; } Did;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned char response_id[4] = {0x00, 0x00, 0x07, 0xE8};
static Answer queue[QUEUE_LEN];
static int head, count;
static Did dids[MAX_DIDS];
static int did_count;
static uint32_t seed_counter = 0x1234567u;

static Did *find_did(const unsigned char *id, int create)
{
    for (int i = 0; i < did_count; i++)
        if (dids[i].id[0] == id[0] && dids[i].id[1] == id[1]) return &dids[i];
    if (!create) return 0;
    Did *d = &dids[did_count < MAX_DIDS ? did_count++ : MAX_DIDS - 1];
    memcpy(d->id, id, 2); d->len = 0;
    return d;
}

/* Queues a received message: a's bytes, or an indication (no bytes) when a is null */
static void push(uint32_t status, const unsigned char *id, const Answer *a)
{
    if (count == QUEUE_LEN) return;
    Answer *q = &queue[(head + count++) % QUEUE_LEN];
    if (a) *q = *a; else q->len = 0;
    q->status = status;
    memcpy(q->id, id, 4);
}

static void put(Answer *a, const unsigned char *bytes, uint32_t n)
{
    memcpy(a->data + a->len, bytes, n);
    a->len += n;
}

static int negative(Answer *a, unsigned char sid, unsigned char nrc)
{
    unsigned char o[3] = {0x7F, sid, nrc};
    a->len = 0;
    put(a, o, 3);
    return 1;
}

/* Fills a with the ECU's answer to req (n >= 1 bytes); returns 0 when there is none. */
static int ecu(const unsigned char *req, uint32_t n, Answer *a)
{
    unsigned char sid = req[0], sub = n >= 2 ? req[1] : 0, pos = sid + 0x40;
    int has_sub = memchr("\x10\x11\x27\x28\x31\x3E\x85", sid, 7) != 0;
    a->len = 0;
    if (has_sub && (sub & 0x80)) return 0;                 /* suppressPosRspMsgIndicationBit */
    switch (sid) {
    case 0x10:
        if (n >= 2 && (sub < 1 || sub > 3)) return negative(a, sid, 0x12);
        /* fall through */
    case 0x11: case 0x28: case 0x2E: case 0x31: case 0x37: case 0x3E: case 0x85: {
        uint32_t echo = sid == 0x2E ? 2 : 3;               /* 6E echoes only the identifier */
        if (sid == 0x2E && n >= 3) {
            Did *d = find_did(req + 1, 1);
            d->len = n - 3 > MAX_DID_DATA ? MAX_DID_DATA : n - 3;
            memcpy(d->data, req + 3, d->len);
        }
        put(a, &pos, 1);
        put(a, req + 1, n - 1 < echo ? n - 1 : echo);
        return 1;
    }
    case 0x27:
        put(a, &pos, 1);
        put(a, &sub, 1);
        for (int i = 0; (sub & 1) && i < 16; i++) {
            seed_counter = seed_counter * 1103515245u + 12345u;
            a->data[a->len++] = (unsigned char)(seed_counter >> 16);
        }
        return 1;
    case 0x34:
        put(a, (const unsigned char *)"\x74\x20\x01\x02", 4);
        return 1;
    case 0x36:
        put(a, &pos, 1);
        put(a, &sub, 1);
        return 1;
    case 0x22: {
        Did *d = n >= 3 ? find_did(req + 1, 0) : 0;
        if (!d) return negative(a, sid, 0x31);
        put(a, &pos, 1);
        put(a, req + 1, 2);
        put(a, d->data, d->len);
        return 1;
    }
    default:
        return negative(a, sid, 0x11);
    }
}

int32_t PassThruOpen(void *pName, uint32_t *pDeviceID)
{
    (void)pName;
    if (!pDeviceID) return ERR_NULL_PARAMETER;
    *pDeviceID = 1;
    return STATUS_NOERROR;
}

int32_t PassThruClose(uint32_t DeviceID) { (void)DeviceID; return STATUS_NOERROR; }

int32_t PassThruConnect(uint32_t DeviceID, uint32_t ProtocolID, uint32_t Flags,
                        uint32_t BaudRate, uint32_t *pChannelID)
{
    (void)DeviceID; (void)ProtocolID; (void)Flags; (void)BaudRate;
    if (!pChannelID) return ERR_NULL_PARAMETER;
    pthread_mutex_lock(&lock);
    head = count = 0;
    pthread_mutex_unlock(&lock);
    *pChannelID = 1;
    return STATUS_NOERROR;
}

int32_t PassThruDisconnect(uint32_t ChannelID) { (void)ChannelID; return STATUS_NOERROR; }

int32_t PassThruStartMsgFilter(uint32_t ChannelID, uint32_t FilterType, PASSTHRU_MSG *pMaskMsg,
                               PASSTHRU_MSG *pPatternMsg, PASSTHRU_MSG *pFlowControlMsg,
                               uint32_t *pMsgID)
{
    (void)ChannelID; (void)pMaskMsg; (void)pFlowControlMsg;
    if (!pMsgID) return ERR_NULL_PARAMETER;
    pthread_mutex_lock(&lock);
    if (FilterType == FLOW_CONTROL_FILTER && pPatternMsg && pPatternMsg->DataSize >= 4)
        memcpy(response_id, pPatternMsg->Data, 4);
    pthread_mutex_unlock(&lock);
    *pMsgID = 1;
    return STATUS_NOERROR;
}

int32_t PassThruWriteMsgs(uint32_t ChannelID, PASSTHRU_MSG *pMsg, uint32_t *pNumMsgs,
                          uint32_t Timeout)
{
    (void)ChannelID; (void)Timeout;
    if (!pMsg || !pNumMsgs) return ERR_NULL_PARAMETER;
    pthread_mutex_lock(&lock);
    for (uint32_t i = 0; i < *pNumMsgs; i++) {
        Answer a;
        if (pMsg[i].ProtocolID != ISO15765 || pMsg[i].DataSize < 5) continue;
        push(TX_INDICATION, pMsg[i].Data, 0);
        if (!ecu(pMsg[i].Data + 4, pMsg[i].DataSize - 4, &a)) continue;
        if (a.len > 7) push(START_OF_MESSAGE, response_id, 0);
        push(0, response_id, &a);
    }
    pthread_mutex_unlock(&lock);
    return STATUS_NOERROR;
}

int32_t PassThruReadMsgs(uint32_t ChannelID, PASSTHRU_MSG *pMsg, uint32_t *pNumMsgs,
                         uint32_t Timeout)
{
    (void)ChannelID; (void)Timeout;
    if (!pMsg || !pNumMsgs) return ERR_NULL_PARAMETER;
    pthread_mutex_lock(&lock);
    if (count == 0 || *pNumMsgs == 0) {
        pthread_mutex_unlock(&lock);
        *pNumMsgs = 0;
        return ERR_BUFFER_EMPTY;
    }
    Answer *a = &queue[head];
    head = (head + 1) % QUEUE_LEN; count--;
    memset(pMsg, 0, sizeof *pMsg);
    pMsg->ProtocolID = ISO15765;
    pMsg->RxStatus = a->status;
    pMsg->DataSize = 4 + a->len;
    memcpy(pMsg->Data, a->id, 4);
    memcpy(pMsg->Data + 4, a->data, a->len);
    pthread_mutex_unlock(&lock);
    *pNumMsgs = 1;
    return STATUS_NOERROR;
}
